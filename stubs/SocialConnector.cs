// Stands in for the SocialConnector plug-in (the phone's share sheet): it prints what it would share
// and whether the image file exists.
using System;
using System.IO;

namespace SocialConnector
{
    public static class SocialConnector
    {
        public static void Share(string text, string url = null, string textureUrl = null)
        {
            string image = textureUrl is null ? "none" : textureUrl + (File.Exists(textureUrl) ? " (exists)" : " (missing)");
            Console.Out.WriteLine("Share: text=" + text + " url=" + url + " image=" + image);
        }
    }
}
