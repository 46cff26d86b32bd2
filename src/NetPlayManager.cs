/*
 * A Unity singleton component that runs typed request/response exchanges as coroutines and hands
 * the decoded result to a callback. RequestCommand builds the URL from the request type's
 * CommandAttribute and the current Token, fills the request's HHSD field with BuildHash,
 * serializes the request with Json.NET, gzip-compresses it and posts it, then sends the reply to
 * resAction or failedFunc. RequestCommand2, 3 and 4 share the same signature but read JSON from
 * local files in persistentDataPath, and call LocalStaticData methods when a file cannot be read.
 * The remaining members are WWW send coroutines with error and timeout handling, an MD5 hex helper
 * and a buffered stream copy.
 */
using Ionic.Zlib;
using JsonFx.Json;
using Newtonsoft.Json;
using P31RestKit;
using Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class NetPlayManager : MonoBehaviour
{
    /// <summary>
    /// Exception that carries the name of a type in targetType.
    /// </summary>
    private class PacketParserNotFound : Exception
    {
        public string targetType;

        public PacketParserNotFound(string targettype)
        {
            targetType = targettype;
        }
    }

    private static NetPlayManager _instance;

    /// <summary>
    /// Finds the object tagged NetworkMgr, or creates a tagged one that DontDestroyOnLoad keeps
    /// across scene loads, and caches its component. If a tagged object exists without a
    /// NetPlayManager, GetComponent yields null, so _instance stays null and the lookup runs again
    /// on the next access.
    /// </summary>
    public static NetPlayManager Get
    {
        get
        {
            if (_instance == null)
            {
                var mainCamera = GameObject.FindGameObjectWithTag("NetworkMgr");

                if (mainCamera == null)
                {
                    mainCamera = new GameObject("NetPlayMgr");
                    mainCamera.AddComponent<NetPlayManager>();
                    mainCamera.tag = "NetworkMgr";
                    DontDestroyOnLoad(mainCamera);
                }

                if (mainCamera == null)
                {
                    Debug.LogError("Not found NetPlayMgr");
                    return null;
                }
                _instance = mainCamera.GetComponent<NetPlayManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Inserted as given into every URL that BuildUrl produces, as the token query value, so it
    /// must be set before RequestCommand is called.
    /// </summary>
    public string Token { get; set; }

    private byte[] BuildBody(string value)
    {
        using (var source = new MemoryStream(Encoding.UTF8.GetBytes(value)))
        using (var target = new MemoryStream())
        {
            // The inner using disposes the gzip stream before target.ToArray runs, so the buffered
            // compressed data and the gzip trailer are already in target. MemoryStream.ToArray
            // still works after the stream is closed.
            using (var gzfile = new GZipStream(target, CompressionMode.Compress))
            {
                NetPlayManager.CopyTo(source, gzfile);
            }
            return target.ToArray();
        }
    }


    private IEnumerator AsyncRequestCommand<T1, T2>(T1 req, Action<T2> resAction, Action<HelloGhostError> failedFunc = null)
                                        where T1 : RequestBase, new()
                                        where T2 : new()
    {
        // Waits one frame, so all request work starts on the frame after StartCoroutine instead of
        // inside the caller's call.
        yield return null;

        // BuildUrl throws ArgumentException when the request type has no CommandAttribute, which
        // ends the coroutine before anything is sent and before any callback runs.
        var www = new UnityHTTP.Request("post", BuildUrl(req));
        UnityEngine.Debug.Log(resAction);
        if (failedFunc == null)
        {
            // When no failure handler is passed, errors go to the shared NetRevcFailManager
            // handler.
            failedFunc = NetRevcFailManager.Get.ResultFail;
        }

        // Must run before serialization so the HHSD value it sets is included in the JSON body.
        BuildHash(req);

        // NullValueHandling.Ignore leaves null properties out of the JSON entirely rather than
        // sending them as null.
        string jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(req, Newtonsoft.Json.Formatting.Indented,
            new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });
        Debug.Log("Send Data: " + jsonData);
        byte[] aaa=BuildBody(jsonData);
        // Logs the size of the gzip-compressed body, not the size of the JSON text.
        Debug.Log("Send length : " + aaa.Length);
        www.bytes = BuildBody(jsonData);
        www.AddHeader("Content-Type", "application/json");

        System.Diagnostics.Stopwatch s = new System.Diagnostics.Stopwatch();
        string cmd = GetCommand(req);
        s.Start();
        www.Send(delegate(UnityHTTP.Request request)
        {
            Debug.Log(string.Format("Protocol [{0}] Elapsed : {1} ms", cmd,s.ElapsedMilliseconds));
            // Transport failures never reach the status check. Only an IOException that wraps a
            // SocketException is mapped by socket error, and every other exception is reported as
            // 77777 "Unknown Error".
            if (request.exception != null)
            {
               if(request.exception is System.IO.IOException)
                {
                    System.IO.IOException e = request.exception as System.IO.IOException;
                    if (e.InnerException is System.Net.Sockets.SocketException)
                    {
                        System.Net.Sockets.SocketException sock = e.InnerException as System.Net.Sockets.SocketException;
                        UnityEngine.Debug.LogError("소켓 에러 Code: " + sock.ErrorCode );

                        // ErrorCode is read as a SocketError value. For example, TimedOut is
                        // reported as 10035 "Timed Out.", while aborted, reset and refused
                        // connections are all reported as 10061 "Connection Refused.". Any other
                        // code becomes 77777 with the raw number in the message.
                        switch((System.Net.Sockets.SocketError)sock.ErrorCode)
                        {

                            case System.Net.Sockets.SocketError.TimedOut:                    
                                failedFunc((new HelloGhostError { ErrorCode = 10035, ErrorMsg = "Timed Out."}));
                                break;
                            case System.Net.Sockets.SocketError.ConnectionAborted:
                            case System.Net.Sockets.SocketError.ConnectionReset:
                            case System.Net.Sockets.SocketError.ConnectionRefused:
                                failedFunc((new HelloGhostError { ErrorCode = 10061, ErrorMsg = "Connection Refused."}));
                                break;
                            default:
                                failedFunc((new HelloGhostError { ErrorCode = 77777, ErrorMsg = string.Format("Unknown Error({0})", sock.ErrorCode)}));
                                break;
                        }                                     
                        return;
                    }
                }

               failedFunc((new HelloGhostError { ErrorCode = 77777, ErrorMsg = "Unknown Error" }));
                UnityEngine.Debug.LogException(request.exception);
                return;
            }
            UnityEngine.Debug.Log("Recv :"+request.response.Text);

            // Any non-200 reply is expected to carry a HelloGhostError JSON body, which is passed
            // unchanged to failedFunc.
            if (request.response.status != 200)
            {
                UnityEngine.Debug.Log("HttpStatusCode:" + request.response.status);
                UnityEngine.Debug.Log(request.response.Text);                

                var resError = Newtonsoft.Json.JsonConvert.DeserializeObject<HelloGhostError>(request.response.Text);
                failedFunc(resError);
                
            }
            else
            { 
                var resData = Newtonsoft.Json.JsonConvert.DeserializeObject<T2>(request.response.Text);
                UnityEngine.Debug.Log("resData"+resData);
                // The stopwatch is restarted here, so the second log line measures only the time
                // spent in resAction, not the network time.
                s.Reset();
                s.Start();
                resAction(resData);
                Debug.Log(string.Format("Protocol [{0}] handle : {1} ms",cmd, s.ElapsedMilliseconds));
            }
            });
    }



    public static bool IsEditor()
    {
        // True only in the Windows and macOS editors. All players return false.
        return Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor;
    }

    public static string GetStreamingAssetsPath()
    {
        string path = string.Empty;
        // The iPhone, Android, Windows player and Windows editor branches all build the same file
        // URL from persistentDataPath. Every other platform gets string.Empty.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            path = "file:///" + Application.persistentDataPath + "/";
            
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            path = "file:///" + Application.persistentDataPath + "/";

        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            path = "file:///" + Application.persistentDataPath + "/";

        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            path = "file:///" + Application.persistentDataPath + "/";
        }

        return path;
    }
    /// <summary>
    /// Concatenates path and name directly, so name must carry its own leading slash. Returns null
    /// only when the file cannot be opened, while errors during the read are thrown to the caller.
    /// </summary>
    public string LoadFile(string path, string name)
    {
        // Soooo much cheaper than using WWW!
        StreamReader sr = null;
        try
        {
            sr = File.OpenText(path + name);
        }
        catch (Exception)
        {
            return null;
        }
        string str = null;
        str = sr.ReadToEnd();
        sr.Close();
        sr.Dispose();
        return str;
    }

    private IEnumerator AsyncRequestCommand4<T1, T2>(T1 req, Action<T2> resAction, Action<HelloGhostError> failedFunc = null)
                                        where T1 : RequestBase, new()
                                        where T2 : new()
    {
        yield return null;

        // Reads the cached reply from PlayerJson.txt instead of contacting a server.
        string li = LoadFile(Application.persistentDataPath, "/PlayerJson.txt");
        UnityEngine.Debug.Log("li=" + li);
        // When the file is missing, LocalStaticData.InitPlayerData1 runs and resAction is not
        // called.
        if (li == null)
        {
            UnityEngine.Debug.Log("(*&&&&&&&&&&"); 
            LocalStaticData.InitPlayerData1();
        
        }
        else
        {
            var resData = Newtonsoft.Json.JsonConvert.DeserializeObject<T2>(li);
            UnityEngine.Debug.Log("resData" + resData);

            resAction(resData);

        }
    }



    /// <summary>
    /// Same signature as RequestCommand, but the reply comes from the local PlayerJson.txt file.
    /// </summary>
    public void RequestCommand4<T1, T2>(T1 req, Action<T2> resAction, Action<HelloGhostError> failedFunc = null)
                                        where T1 : RequestBase, new()
                                        where T2 : new()
    {
        StartCoroutine(AsyncRequestCommand4(req, resAction, failedFunc));
    }



    public void RequestCommand<T1, T2>(T1 req, Action<T2> resAction, Action<HelloGhostError> failedFunc = null)
                                       where T1 : RequestBase, new()
                                       where T2 : new()
    {
        StartCoroutine(AsyncRequestCommand(req, resAction, failedFunc));
    }
    public void RequestCommand2<T1, T2>(T1 req, Action<T2> resAction, Action<HelloGhostError> failedFunc = null)
                                        where T1 : RequestBase, new()
                                        where T2 : new()
    {
        StartCoroutine(AsyncRequestCommand2(req, resAction, failedFunc));
    }
    private IEnumerator AsyncRequestCommand2<T1, T2>(T1 req, Action<T2> resAction, Action<HelloGhostError> failedFunc = null)
                                        where T1 : RequestBase, new()
                                        where T2 : new()
    {
        // Loads zhanJson.txt through WWW using the file URL from GetStreamingAssetsPath. On a load
        // error LocalStaticData.Baocuen2 runs instead of resAction.
        WWW www = new WWW(GetStreamingAssetsPath()  +"zhanJson.txt");
        yield return www;
        
        if (www.isDone)
        {
            if (www.error != null)
            {
                LocalStaticData.Baocuen2();
            }
            else
            {
                UnityEngine.Debug.Log("111111");
                // Decodes the raw bytes as UTF-8 before deserializing them into T2.
                var resData3 = Newtonsoft.Json.JsonConvert.DeserializeObject<T2>(System.Text.Encoding.UTF8.GetString(www.bytes));

                UnityEngine.Debug.Log("resData"+resData3);

                resAction(resData3);

            }
        }
    }


    public void RequestCommand3<T1, T2>(T1 req, Action<T2> resAction, Action<HelloGhostError> failedFunc = null)
                                        where T1 : RequestBase, new()
                                        where T2 : new()
    {
        StartCoroutine(AsyncRequestCommand3(req, resAction, failedFunc));
    }   

    private IEnumerator AsyncRequestCommand3<T1, T2>(T1 req, Action<T2> resAction, Action<HelloGhostError> failedFunc = null)
                                        where T1 : RequestBase, new()
                                        where T2 : new()
    {
        yield return null;

        // Same pattern as AsyncRequestCommand4, but it reads ActivityJson.txt and falls back to
        // LocalStaticData.Baocuen2.
        string li = LoadFile(Application.persistentDataPath, "/ActivityJson.txt");
        if (li == null)
            LocalStaticData.Baocuen2();
        else
        {

            var resData = Newtonsoft.Json.JsonConvert.DeserializeObject<T2>(li);
            UnityEngine.Debug.Log("resData" + resData);

            resAction(resData);

        }

    }

    /// <summary>
    /// The attribute is read from the static type T, not from the runtime type of the object. For
    /// example, QueryUrl "base", Command "login" and Token "abc" give "base/login?token=abc".
    /// </summary>
    private string BuildUrl<T>(T protocol) where T : new()
    {
        var attr = typeof(T).GetCustomAttributes(typeof(CommandAttribute), true).FirstOrDefault() as CommandAttribute;

        if (attr == null)
        {
            Debug.LogError("Protocol command was not assigned.");
            throw new ArgumentException("Command was not assgined.");
        }

        string logFormat = "Send : {0}/{1}?token={2}";
        string logQueryUrl = NetConnetUrl.QueryUrl;
        string logCommand = attr.Command;

        string logToken = Token;

        UnityEngine.Debug.Log((string.Format(logFormat, logQueryUrl, logCommand, logToken)));


        string urlFormat = "{0}/{1}?token={2}";
        string queryUrl = NetConnetUrl.QueryUrl;
        string command = attr.Command;


        string token = Token;

        

        return string.Format(urlFormat, queryUrl, command, token);
    }

    /// <summary>
    /// Used only for the timing log lines. It returns an empty string instead of throwing when the
    /// attribute is absent.
    /// </summary>
    private string GetCommand<T>(T protocol) where T : new()
    {
        var attr = typeof(T).GetCustomAttributes(typeof(CommandAttribute), true).FirstOrDefault() as CommandAttribute;

        if (attr == null)
        {
            Debug.LogError("Protocol command was not assigned.");
            return string.Empty;
        }

        return attr.Command;
    }

    /// <summary>
    /// Concatenates the ToString values of the request's public properties, in the order
    /// GetProperties returns them, and stores their MD5 hex in HHSD. Properties marked with
    /// HashAttribute or IgnoreHashAttribute are skipped, as are generic types such as List&lt;T&gt;
    /// or int?, and properties whose value is null. No separator is added, so values 12 and 3
    /// become "123".
    /// </summary>
    private void BuildHash(RequestBase instance)
    {
        StringBuilder sb = new StringBuilder();

        foreach (var info in instance.GetType().GetProperties())
        {
            if (info.GetCustomAttributes(true).Any(d => d is HashAttribute || d is IgnoreHashAttribute))
                continue;

            if (info.PropertyType.IsGenericType == true)
                continue;

            var value = info.GetGetMethod().Invoke(instance, null);
            if (value != null)
            {
                sb.Append(value.ToString());
            }
        }
        instance.HHSD = GetMd5Hash(sb.ToString());
    }
    #region # 전송 코루틴

    private IEnumerator SendPostData(string url, WWWForm postData, Action<string> successFunc, Action<string, string> failedFunc)
    {
        // Only spaces are escaped. Other characters in the URL are sent as given.
        url = url.Replace(" ", "%20");
        UnityEngine.Debug.Log(string.Format("url: {0}", url));
        using (var www = new WWW(url, postData.data, postData.headers))
        {
            yield return www;
            if (www.error == null)
            {
                // successFunc is required, but failedFunc is optional and receives the WWW error
                // text for both of its arguments.
                successFunc(www.text);
            }
            else
            {
                UnityEngine.Debug.LogWarning(string.Format("서버 전송 오류: {0}", www.error));
                if (failedFunc != null)
                    failedFunc(www.error, www.error);
            }
        }
    }

    /// <summary>
    /// Polls the GET request once per frame, adding Time.deltaTime until it completes, reports an
    /// error or reaches 30 seconds. At 60 fps that is about 1800 frames.
    /// </summary>
    private IEnumerator SendFinishRequest(string url, Action<string> successFunc, Action<string, string> failedFunc)
    {
        using (var www = new WWW(url))
        {

            float sum = 0.0f;
            float timeout = 30.0f;

            while (!www.isDone && string.IsNullOrEmpty(www.error) && (sum < timeout))
            {
                sum += UnityEngine.Time.deltaTime;

                String test = "waittime = " + sum;
                UnityEngine.Debug.Log(test);
                yield return null;
                UnityEngine.Debug.Log("yield");
            }
            UnityEngine.Debug.Log("Done");
            {
                String test = "result =" + www.isDone.ToString() +"  " + www.error;
                UnityEngine.Debug.Log(test);
            }
            UnityEngine.Debug.Log("Log");
            // Reaching the limit without completion or an error counts as a timeout, and "timeout"
            // is passed to both failedFunc arguments.
            if (!www.isDone && string.IsNullOrEmpty(www.error) && sum >= timeout)
            {
                UnityEngine.Debug.Log("www TimeOut!");                
                failedFunc("timeout", "timeout");
                                
                sum = 0.0f;
                yield break;
            }
            if (www.error == null)
            {
                successFunc(www.text);
            }
            else
            {
                UnityEngine.Debug.LogWarning(string.Format("서버 전송 오류: {0}", www.error));
                if (failedFunc != null)
                    failedFunc(www.error, www.error);
            }
        }
    }
    #endregion

    #region # NetScheduler
    private string encode(string source)
    {
        // Encoding.Default depends on the platform, so the same string can produce different
        // Base64 output on different systems.
        byte[] inputBytes = System.Text.Encoding.Default.GetBytes(source);
        return (System.Convert.ToBase64String(inputBytes));
    }

    // Hash an input string and return the hash as  
    // a 32 character hexadecimal string.
    private static string GetMd5Hash(string strToEncrypt)
    {
        string input;
        input = (strToEncrypt);

        // UTF8Encoding 기반으로 바이트로 변환
        System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
        byte[] bytes = ue.GetBytes(input);

        //MD5 해시 체계를 인스턴스화
        System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

        byte[] hashBytes = md5.ComputeHash(bytes);

        string hashString = "";

        //바이트를 다시 문자열로 변환
        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Each byte becomes two lowercase hex digits, so leading zeros are kept. For example,
            // 0x0A becomes "0a".
            hashString += hashBytes[i].ToString("x2");
        }

        return hashString;
    }

    public static void CopyTo(Stream src, Stream dest)
    {
        byte[] bytes = new byte[4096];

        int cnt;

        // Reads up to 4096 bytes at a time and stops when Read returns 0. Only cnt bytes are
        // written, so a short final read such as 100 bytes does not copy stale buffer contents.
        while ((cnt = src.Read(bytes, 0, bytes.Length)) != 0)
        {
            dest.Write(bytes, 0, cnt);
        }
    }
    #endregion


}
