using System;
using System.IO;
using UnityEngine;
using Xunit;

// Profile images fetched for the friend lists, and the 16:9 letterbox of the cameras.
public class EngineJobTests
{
    // A friend's profile image is fetched through WWW and kept; once the lists let go of it, it is unloaded after 20 s.
    [Fact]
    public void AFriendsProfileImageIsFetchedKeptAndUnloadedWhenLetGo()
    {
        Harness.ToLobby();
        string png = Path.Combine(Application.persistentDataPath, "pal.png");
        File.WriteAllBytes(png, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="));
        // A file URI under persistentDataPath, so WWW reads local bytes and no network is needed.
        ClientFriendData pal = new ClientFriendData { FriendID = "Pal", szName = "PalName", ProfileImageUrl = new Uri(png).AbsoluteUri };
        Global.PlayerInfo.FriendInfo.FriendDataList["Pal"] = pal;
        GameImageDownloadManager.Get.FriendDownloadPhoto(pal);
        // The fetch is asynchronous, so right after the call it is not yet complete.
        Assert.False(pal.IsImageDownloadComplete());
        Assert.True(Harness.Run(() => pal.IsImageDownloadComplete(), 30), Harness.Last());
        Assert.Equal(1, pal.KakaoImage.width);

        // Without the unload flag, the image stays kept however many frames run.
        EngineHost.RunFrames(650);
        Assert.NotNull(pal.KakaoImage);
        GameImageDownloadManager.Get.SetKakaoImageUnLoad(true);
        Assert.True(Harness.Run(() => pal.KakaoImage == null, 650), Harness.Last());
        // Unloading also puts the download state back to Start.
        Assert.Equal(PlayerInfo.eImageDownloadState.Start, pal.eImgDownState);
    }

    // On a 4:3 screen the cameras keep 16:9 with bars above and below; the setup's full-screen option drops them.
    [Fact]
    public void ANonWideScreenIsLetterboxedUntilFullScreenIsChosen()
    {
        int w = Screen.width, h = Screen.height;
        try
        {
            // Worked number: 16:9 at 1024 wide is 576 high; 576 / 768 = 0.75 of the screen,
            // leaving a 0.125 bar above and below.
            Screen.width = 1024; Screen.height = 768;
            Harness.ToLobby();
            Camera cam = GameObject.Find("UILobbyRoot/Camera").GetComponent<Camera>();
            UUserInfo info = Global.FindChild(GameObject.Find("SceneLobbyCommon"), "UserInfoPanel").GetComponent<UUserInfo>();
            NGUITools.SetActive(info.gameObject, true);
            info.openSettingPanel();
            USetup setup = info.SetupPanelScript;
            foreach (string t in new[] { "OnToggle", "OffToggle" })
            {
                GameObject toggle = setup.Screen_obj.transform.Find(t).gameObject;
                UICamera.Notify(toggle, "OnClick", null);
                setup.OnFullScreen(toggle);
                Assert.Equal(t == "OnToggle", GameDataSerializeManager.GetBoolUserID("FULL_SCREEN", false));
                float bar = t == "OnToggle" ? 0 : 0.125f;
                Assert.Equal(bar, cam.rect.y, 4);
                Assert.Equal(1 - 2 * bar, cam.rect.height, 4);
                Assert.Equal(1f, cam.rect.width);
            }
        }
        finally { Screen.width = w; Screen.height = h; }
    }
}
