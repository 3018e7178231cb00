/*
 * Downloads a file from a URL into a local path as Unity coroutines, reporting progress text
 * through OnDownloadProgressEvent and raising OnDownloadCompleteEvent at the end. DownLoad resumes
 * a partial file: it reads the remote size with a HEAD request and stops at once if the local file
 * already has that length. Otherwise it requests the rest with a Range header and appends it.
 * DownLoadUnity fetches the whole file, and only when the destination does not exist yet. Both
 * hold the full response in memory, then copy it to disk in 20 KB chunks, one frame per chunk; on
 * a network or HTTP error they raise OnUnZipCompletedEvent and stop.
 */
using System.Collections;
using System.IO;
using UnityEngine.Networking;
using UnityEngine;
using System;

public class DownLoadFile
{
    private const string url = "http://203.0.113.10/HotFixAssetBandle/";
    private const string http = "http://203.0.113.11/indieAdmin/";
    /// <summary>
    /// These events are static, so handlers stay attached across downloads until they are removed.
    /// </summary>
    internal static event Action<string> OnDownloadProgressEvent;
    internal static event Action OnUnZipCompletedEvent;
    internal static event Action OnDownloadCompleteEvent;


    public static IEnumerator DownLoad(string downloadfileName, string desFileName)
    {
        string filepath = Path.GetDirectoryName(desFileName);
        if (!Directory.Exists(filepath))
        {
            Directory.CreateDirectory(filepath);
        }

        // Removing before adding keeps Debuglog subscribed exactly once, however many downloads
        // start.
        OnDownloadProgressEvent -= Debuglog;
        OnDownloadProgressEvent += Debuglog;
        long fileLength;
        //创建读取流
        using FileStream fs = new FileStream(desFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);

        //创建网络流,这里采用的是UnityWebRequest
        Stream netStream;


        //通过Head的方式向服务器请求文件的总长度,获取到长度之后,我们就可以知道文件大小
        //从而判断出该文件是否已经下载完毕
        using UnityWebRequest headRequest = UnityWebRequest.Head(downloadfileName);
        // The coroutine resumes once the HEAD request has finished.
        yield return headRequest.SendWebRequest();
        if (!headRequest.isNetworkError && !headRequest.isHttpError)
        {
            // Requires a Content-Length header; long.Parse throws on a missing or non-numeric
            // value.
            fileLength = long.Parse(headRequest.GetResponseHeader("Content-Length"));
            // Example: a Content-Length of 2048000 is shown as 2.
            double filesize = fileLength * 1d / (1024 * 1000);
            Debuglog("云端资源Size:" + filesize);
            Debuglog("云端资源hash:" + headRequest.GetResponseHeader("ETag"));
            //如果文件大小一致,则下载完成
            if (fs.Length == fileLength)
            {
                // Only the length is compared; the ETag is just logged.
                OnDownloadCompleteEvent?.Invoke();
                yield break;
            }

            else
            {
                //如果文件不相同,则设置流操作指针开始位置为 流的长度,这样在读取的时候只会从未读取的开始部分进行读取,大大减少带宽损耗
                fs.Seek(fs.Length, SeekOrigin.Begin);

            }
        }
        else
        {
            UnityEngine.Debug.Log("网络错误!！");
            // On a failed HEAD request the local file is left as it was.
            OnUnZipCompletedEvent?.Invoke();
            yield break;
        }
        using (var request = UnityWebRequest.Get(downloadfileName))
        {
            //设置服务器的资源读取流,从本地流长度的位置进行读取,多余的部分服务器不会返回
            //这个设置将会让http请求头上附带一个Range字段,内容为  byte=x-[y]
            request.SetRequestHeader("Range", "bytes=" + fs.Length + "-");
            // With 300000 bytes already on disk, the header above reads bytes=300000-, so a server
            // that honours it sends only the remaining part.
            yield return request.SendWebRequest();
            if (!request.isNetworkError && !request.isHttpError)
            {
                //服务器没有按Range返回部分内容时,返回的是整个文件,从头写入
                if (request.responseCode == 200)
                {
                    // A 200 response carries the file from its first byte, so the kept partial
                    // data is dropped; other success codes append after the earlier seek.
                    fs.SetLength(0);
                }
                int packLength = 1024 * 20;
                // downloadHandler.data holds the whole body in memory, so the chunked loop below
                // only paces the disk writes and progress reports, not the network transfer.
                byte[] data = request.downloadHandler.data;
                int readSize = 0;
                byte[] buffer = new byte[packLength];
                netStream = new MemoryStream(data);

                //读取流下载、保存资源。每次读取可以是1k、10k等等
                readSize = netStream.Read(buffer, 0, packLength);
                while (readSize > 0)
                {

                    fs.Write(buffer, 0, readSize);
                    readSize = netStream.Read(buffer, 0, packLength);
                    // fs.Length includes any part kept from an earlier attempt, so progress is
                    // measured against the full size from the HEAD request.
                    double downloadedSize = fs.Length * 1d / (1024 * 1000);
                    double filesize = fileLength * 1d / (1024 * 1000);
                    string progress = string.Format("已下载 {0:F}M / {1:F}M", downloadedSize, filesize);

                    OnDownloadProgressEvent?.Invoke(progress);
                    // One frame per 20 KB chunk: for example, a 1 MB remainder takes 52 frames.
                    yield return null;

                }
                // The file is closed before the completion event, so handlers find it fully
                // written.
                fs.Close();
                netStream.Close();
            }
            else
            {
                UnityEngine.Debug.Log("网络错误!！");
                OnUnZipCompletedEvent?.Invoke();
                yield break;
            }
        }
        // The completion event is raised only if someone has subscribed.
        if (OnDownloadCompleteEvent != null)
        {
            UnityEngine.Debug.Log("download  finished");
            OnDownloadCompleteEvent();

        }


    }

    /// <summary>
    /// An existing destination file skips the download entirely, whatever its size or content, and
    /// goes straight to the completion event.
    /// </summary>
    public static IEnumerator DownLoadUnity(string url,string desFileName)
    {
        OnDownloadProgressEvent -= Debuglog;
        OnDownloadProgressEvent += Debuglog;


        if (!File.Exists(desFileName))
        {
            using UnityWebRequest request = UnityWebRequest.Get(url);
            yield return request.SendWebRequest();
            if (!request.isNetworkError && !request.isHttpError)
            {
                int packLength = 1024 * 20;
                byte[] data = request.downloadHandler.data;
                int readSize = 0;
                byte[] buffer = new byte[packLength];
                // This runs only when the file did not exist, so OpenOrCreate starts on an empty
                // file.
                using (FileStream fs = new FileStream(desFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                {
                    using (Stream netStream = new MemoryStream(data))
                    {
                        //读取流下载、保存资源。每次读取可以是1k、10k等等
                        readSize = netStream.Read(buffer, 0, packLength);
                        while (readSize > 0)
                        {

                            fs.Write(buffer, 0, readSize);
                            readSize = netStream.Read(buffer, 0, packLength);
                            // Here sizes divide by 1024*1024, and the total is the number of bytes
                            // received, not a header value.
                            double downloadedSize = fs.Length * 1d / (1024 * 1024);
                            double filesize = data.Length * 1d / (1024 * 1024);
                            string progress = string.Format("已下载 {0:F}M / {1:F}M", downloadedSize, filesize);

                            OnDownloadProgressEvent?.Invoke(progress);
                            Debug.Log(progress);
                            yield return null;
                        }
                    }
               }
            }
            else
            {
                UnityEngine.Debug.Log("网络错误!！");
                OnUnZipCompletedEvent?.Invoke();
                yield break;
            }
        }
        if (OnDownloadCompleteEvent != null)
        {
            UnityEngine.Debug.Log("download  finished");
            OnDownloadCompleteEvent();

        }

    }



    /// <summary>
    /// Both coroutines subscribe this to OnDownloadProgressEvent, so each progress string is
    /// logged.
    /// </summary>
    public static void Debuglog(string ss)
    {
        UnityEngine.Debug.Log(ss);
    }
}
