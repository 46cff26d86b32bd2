/*
 * Stores and reads player settings through Unity PlayerPrefs, so every value lives in one
 * key-value store. The methods ending in UserID build the real key by putting
 * Global.PlayerInfo.UserID in front of the given key when the ID is not empty, and use the bare
 * key otherwise. This lets several accounts on one device keep separate values. The plain methods
 * always use the key as given. Every setter writes the value and then flushes it to disk through
 * Save. Every getter checks HasKey first and returns the caller's default when the key is absent.
 */
using System;
using System.Text;
using UnityEngine;

public class GameDataSerializeManager
{
    public static void Save()
    {
        PlayerPrefs.Save();
    }

    public static void DeleteKey(string strKey)
    {
        string FileName = strKey;
        PlayerPrefs.DeleteKey(FileName);
    }

    /// <summary>
    /// Removes the account-scoped entry, using the same prefix rule as the UserID setters so that
    /// it hits the key they wrote.
    /// </summary>
    public static void DeleteKeyUserID(string strKey)
    {
        string FileName;
        // With UserID "u1" and key "Gold" the stored key is "u1Gold". With an empty UserID it is
        // just "Gold", so a value written before login is not found under the prefixed key after
        // login.
        if (!string.IsNullOrEmpty(Global.PlayerInfo.UserID) == true)
        {
            FileName = Global.PlayerInfo.UserID + strKey;
        }
        else
        {
            FileName = strKey;
        }
        PlayerPrefs.DeleteKey(FileName);
    }

    public static void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }

    public static bool HasKeyUserID(string strKey)
    {
        string FileName;
        if (!string.IsNullOrEmpty(Global.PlayerInfo.UserID) == true)
        {
            FileName = Global.PlayerInfo.UserID + strKey;
        }
        else
        {
            FileName = strKey;
        }
        return PlayerPrefs.HasKey(FileName);
    }

    public static bool HasKey(string strKey)
    {
        string FileName = strKey;
        return PlayerPrefs.HasKey(FileName);
    }

    public static void SetStringUserID(string strKey, string data)
    {
        string FileName;
        if (!string.IsNullOrEmpty(Global.PlayerInfo.UserID) == true)
        {
            FileName = Global.PlayerInfo.UserID + strKey;
        }
        else
        {
            FileName = strKey;
        }

        PlayerPrefs.SetString(FileName, data);
        // Flushes to disk on each write so a crash or kill right afterwards does not lose the
        // value. It also means a loop of writes flushes once per item.
        Save();
    }

    public static string GetStringUserID(string strKey, string defaultValue = "")
    {
        string FileName;
        if (!string.IsNullOrEmpty(Global.PlayerInfo.UserID) == true)
        {
            FileName = Global.PlayerInfo.UserID + strKey;
        }
        else
        {
            FileName = strKey;
        }

        // The HasKey check makes a missing key return defaultValue here. PlayerPrefs would return
        // it anyway, so the second argument to GetString is only a fallback.
        if (PlayerPrefs.HasKey(FileName) == true)
        {
            return PlayerPrefs.GetString(FileName, defaultValue);
        }
        else
        {
            return defaultValue;
        }
    }

    public static void SetIntUserID(string strKey, int data)
    {
        string FileName;
        if (!string.IsNullOrEmpty(Global.PlayerInfo.UserID) == true)
        {
            FileName = Global.PlayerInfo.UserID + strKey;
        }
        else
        {
            FileName = strKey;
        }

        PlayerPrefs.SetInt(FileName, data);
        Save();
    }

    public static int GetIntUserID(string strKey, int defaultValue = 0)
    {
        string FileName;
        if (!string.IsNullOrEmpty(Global.PlayerInfo.UserID) == true)
        {
            FileName = Global.PlayerInfo.UserID + strKey;
        }
        else
        {
            FileName = strKey;
        }

        if (PlayerPrefs.HasKey(FileName) == true)
        {
            return PlayerPrefs.GetInt(FileName, defaultValue);
        }
        else
        {
            return defaultValue;
        }        
    }

    public static void SetFloatUserID(string strKey, float data)
    {
        string FileName;
        if (!string.IsNullOrEmpty(Global.PlayerInfo.UserID) == true)
        {
            FileName = Global.PlayerInfo.UserID + strKey;
        }
        else
        {
            FileName = strKey;
        }

        PlayerPrefs.SetFloat(FileName, data);
        Save();
    }

    public static float GetFloatUserID(string strKey, float defaultValue = 0.0f)
    {
        string FileName;
        if (!string.IsNullOrEmpty(Global.PlayerInfo.UserID) == true)
        {
            FileName = Global.PlayerInfo.UserID + strKey;
        }
        else
        {
            FileName = strKey;
        }

        if (PlayerPrefs.HasKey(FileName) == true)
        {
            return PlayerPrefs.GetFloat(FileName, defaultValue);
        }
        else
        {
            return defaultValue;
        }
    }

    public static void SetBoolUserID(string strKey, bool data)
    {
        string FileName;
        if (!string.IsNullOrEmpty(Global.PlayerInfo.UserID) == true)
        {
            FileName = Global.PlayerInfo.UserID + strKey;
        }
        else
        {
            FileName = strKey; 
        }

        // Booleans are stored as ints: true becomes 1 and false becomes 0.
        PlayerPrefs.SetInt(FileName, Convert.ToInt32(data));
        Save();

    }

    public static bool GetBoolUserID(string strKey, bool defaultValue = false)
    {
        string FileName;
        if (!string.IsNullOrEmpty(Global.PlayerInfo.UserID) == true)
        {
            FileName = Global.PlayerInfo.UserID + strKey;
        }
        else
        {
            FileName = strKey;
        }

        if (PlayerPrefs.HasKey(FileName) == true)
        {
            // Any stored int other than 0 reads back as true, so a key written as an int such as 5
            // through SetIntUserID gives true.
            return Convert.ToBoolean(PlayerPrefs.GetInt(FileName, Convert.ToInt32(defaultValue)));
        }
        else
        {
            return defaultValue;
        }        
    }

    /// <summary>
    /// Writes under the bare key, so GetBoolUserID for the same key reads a different entry
    /// whenever a UserID is set.
    /// </summary>
    public static void SetBool(string strKey, bool data)
    {
        string FileName = strKey;
        PlayerPrefs.SetInt(FileName, Convert.ToInt32(data));
        Save();

    }

    public static bool GetBool(string strKey, bool defaultValue = false)
    {
        string FileName = strKey;
        if(PlayerPrefs.HasKey(FileName) == true)
        {
            return Convert.ToBoolean(PlayerPrefs.GetInt(FileName, Convert.ToInt32(defaultValue)));
        }
        else
        {
            return defaultValue;
        }        
    }
    

    /// <summary>
    /// Stores under the bare key, shared by every account on the device. The Google Play login type
    /// is saved this way.
    /// </summary>
    public static void SetString(string strKey, string data)
    {
        string FileName;
        FileName = strKey;

        PlayerPrefs.SetString(FileName, data);
        Save();
    }

    public static string GetString(string strKey, string defaultValue = "")
    {
        string FileName;
        FileName = strKey;

        if (PlayerPrefs.HasKey(FileName) == true)
        {
            return PlayerPrefs.GetString(FileName, defaultValue);
        }
        else
        {
            return defaultValue;
        }
    }

}
