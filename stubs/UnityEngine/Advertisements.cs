// Stands in for Unity Ads (UnityEngine.Advertisements): the game only names the namespace, so it holds
// an empty Advertisement class and shows no ads.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}
