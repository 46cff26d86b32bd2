/*
 * Describes one promoted app entry: its index, name, key, description, icon URL and downloaded
 * icon texture. eImgDownState starts at Start, and IsImageDownloadComplete reports true only once
 * the state reaches End. Unlike the friend record, nothing here ever releases the texture.
 */
using System;

public class ClientClossShockData
{
    public ClientClossShockData()
    {

    }

    public PlayerInfo.eImageDownloadState eImgDownState = PlayerInfo.eImageDownloadState.Start;

    public int Index
    {
        get;
        set;
    }

    public string AppName
    {
        get;
        set;
    }

    public string AppKey
    {
        get;
        set;
    }
    public string ProfileImageUrl
    {
        get;
        set;
    }

    public string AppDesc
    {
        get;
        set;
    }

    public UnityEngine.Texture2D IconImage
    {
        get;
        set;
    }

    public bool IsImageDownloadComplete()
    {
        if (PlayerInfo.eImageDownloadState.End == eImgDownState)
        {
            return true;
        }
        else if (PlayerInfo.eImageDownloadState.Download == eImgDownState)
        {
            return false;
        }
        else if (PlayerInfo.eImageDownloadState.Start == eImgDownState)
        {
            return false;
        }

        return false;
    }
}
