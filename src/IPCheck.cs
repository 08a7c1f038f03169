/*
 * Shows the given object only when the player's network address is IPv4, and hides it when the
 * address is IPv6.
 */
using UnityEngine;
using UnityEngine.UI;


public class IPCheck : MonoBehaviour {

	public static void CheckIP( GameObject selfObject ){
		System.Net.IPAddress address = System.Net.IPAddress.Parse( Network.player.ipAddress );
		// Any other address family falls through, so the object's active state stays as it was.
		switch ( address.AddressFamily ){
			case System.Net.Sockets.AddressFamily.InterNetwork:       
				selfObject.SetActive(true);
				break;
			case System.Net.Sockets.AddressFamily.InterNetworkV6:       
				selfObject.SetActive(false);
				break;

		}
	} 
}
