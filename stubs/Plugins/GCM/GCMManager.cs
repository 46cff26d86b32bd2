// Stand-in for the Google Cloud Messaging push-registration wrapper: logs; no push service here, so no registration id is ever issued.
using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine;

public class GCMManager
{
    static GCMManager instance;
    string senderId;

    public static GCMManager GetInstance()
    {
        if (instance == null) instance = new GCMManager();
        return instance;
    }

    public void Initialize(string senderId)
    {
        this.senderId = senderId;
        Debug.Log("GCM Initialize " + senderId);
    }

    public void Register()
    {
        Debug.Log("GCM Register " + senderId + ": no push service, not registered");
    }

    public string GetRegistrationId()
    {
        return string.Empty;
    }

    public string GetMacAddress()
    {
        NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
            .FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length == 6);
        if (nic == null) return string.Empty;
        return string.Join(":", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("x2")));
    }
}
