/*
 * Downloads one file over HTTP into a temporary file, resuming from that file's current length
 * with a Range request. When the download finishes, it renames the file to its final name and
 * tells DuanDianXuChuanManager the scene can load. Down blocks on synchronous requests and reads,
 * and meanwhile updates progress and m_IsDowning, which are read through the progress property and
 * GetIsDowning. Close only raises isStop, which the read loop checks between 1024-byte chunks.
 * GetLength sends a HEAD request for the server's file size, which both Down and
 * GetCurrentProgress use.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using UnityEngine;

/// <summary>
/// 下载类
/// </summary>
public class XuChuanDownLoad
{

    private string m_DownLoadURL;//要下载的路径

    private string m_FileName;//下载完成的文件名字

    private string m_TempName;//在未下载完成之前的临时文件名字

    private string m_Temppath;//临时存储路径

    private string m_RealPath;//真实存储路径

    private string m_Tempsuffix;//临时文件后缀

    private string m_Realsuffix;//最终文件后缀

    /// <summary>
    /// Gets a value indicating whether this instance is done.
    /// 下载是否完成
    /// </summary>
    /// <value><c>true</c> if this instance is done; otherwise, <c>false</c>.</value>
    public bool isDone { get; private set; }

    /// <summary>
    /// Gets the progress.
    /// 获取下载进度
    /// </summary>
    /// <value>The progress.</value>
    public float progress { get; private set; }



    /// <summary>
    /// 文件下载对象
    /// </summary>
    /// <param name="URL"></param>
    /// <param name="FileName"></param>
    public XuChuanDownLoad(string URL,string FileName,string Temppath,string Realpath, string Tempsuffix, string Filesuffix)
    {
        m_DownLoadURL = URL;
        // Names follow "dir/name.suffix", e.g. Temppath "/d", FileName "a", Tempsuffix "temp"
        // gives "/d/a.temp"; the final file shares the name with a different suffix.
        m_TempName = Temppath + "/" + FileName + "." + Tempsuffix;//临时的名字
        m_FileName = Realpath + "/" + FileName + "." + Filesuffix;//最终的名字

        m_Temppath = Temppath;
        m_RealPath = Realpath;
        m_Tempsuffix = Tempsuffix;
        m_Realsuffix = Filesuffix;
    }


    /// <summary>
    /// 储存下载的字节
    /// </summary>
    long DownloadByte;


    /// <summary>
    /// 开始下载
    /// </summary>
    public void Down()
    {
        // Resetting isStop lets Down run again after an earlier Close.
        isStop = false;
        DownloadByte = 0;
        long tempstart = 0;//断点续传开始位置
        FileStream tempfs;//临时文件
        // An existing temp file holds bytes from an earlier partial run, and its length becomes
        // the resume offset.
        if (File.Exists(m_TempName))//如果暂时下载文件存在，继续下载
        {
            tempfs = File.OpenWrite(m_TempName);//以写入方式打开临时文件
            tempstart = tempfs.Length;//获取临时文件的长度
            tempfs.Seek(tempstart, SeekOrigin.Current);//seek改变当前流的位置
        }
        else
        {
            tempfs = new FileStream(m_TempName, FileMode.Create, FileAccess.Write);//否则创建新的流
            tempstart = 0;//断点为0
        }
        long tempStreamLength = tempfs.Length;//当前临时下载的字节长度 
        Debug.Log(tempStreamLength);
        try
        {
            // Sends a HEAD request. If it throws (no network), the catch closes the temp file and the thread ends.
            long totalLength = GetLength(m_DownLoadURL);//获取要下载的文件的总长度
            // If the temp file is already at least as long as the server's file, no GET is sent
            // and the file is renamed directly.
            if (tempStreamLength < totalLength)//长度小于totalLength所以使用断电续传的方式开始下载
            {
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(m_DownLoadURL);//待下载文件全路径

                req.Referer = req.Address.Host;

                if (tempstart > 0)//并指定从内存该位置进行下载
                {
                    // This asks the server for the bytes from tempstart to the end, e.g. 5000
                    // bytes on disk gives the range "5000-".
                    req.AddRange((int)tempstart);
                }

                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                // A server that ignores the range sends the whole file, so the partial file starts over.
                if (tempstart > 0 && response.StatusCode != HttpStatusCode.PartialContent)
                {
                    tempfs.SetLength(0);
                    tempStreamLength = 0;
                }
                Stream responseStream = response.GetResponseStream();//获取网络内存字节流

                byte[] bArr = new byte[1024];//设置每次从网络流中读取1024长度的字节

                int CH = 0;

                CH = responseStream.Read(bArr, 0, bArr.Length);//开始读取
                // Each chunk is written and flushed at once, so the temp file length always
                // matches what arrived and a later Down resumes from there.
                while (CH > 0)//循环读取
                {
                    // Stopping only takes effect between chunks, after the current blocking Read
                    // returns.
                    if (isStop == true)
                    {
                        break;
                    }
                    tempfs.Write(bArr, 0, CH);
                    tempStreamLength += CH;
                    // Here progress is a fraction, e.g. 512000 of 1024000 bytes gives 0.5.
                    progress = ((float)tempStreamLength / (float)totalLength);
                    tempfs.Flush();//读取之后立刻flush到流中
                    CH = responseStream.Read(bArr, 0, bArr.Length);//继续读取直到没有数据了CH都是0，就结束
                    m_IsDowning = true;
                }

                responseStream.Close();
                responseStream.Dispose();
            }
            else
            {
                progress = 100;
                tempfs.Close();
                ChangeTempName();
            }


            tempfs.Close();
            tempfs.Dispose();

            // A stopped download falls short of totalLength and keeps its temp file for a later
            // resume.
            if(tempStreamLength >= totalLength)
            {
                ChangeTempName();

            }
            m_IsDowning = false;
        }
        catch (Exception e)
        {
            // Network and file errors end Down here: they are logged, the temp file is closed and
            // the downloading flag is cleared, without rethrowing.
            Debug.Log(e.ToString());
            tempfs.Close();
            tempfs.Dispose();
            m_IsDowning = false;
        }
    }



    /// <summary>
    /// 将临时文件名字改为文件名字
    /// </summary>
    private void ChangeTempName()
    {
        Debug.Log("原本名字改变为：" + string.Format("{0}", m_TempName));
        Debug.Log("名字改变为：" + string.Format("{0}", m_FileName));
        if (File.Exists(m_TempName))
        {
            try
            {
                File.Move(m_TempName, m_FileName);
                Debug.Log("改名成功");
                // The manager is told only after the rename succeeds.
                DuanDianXuChuanManager.Instance.CanLoadScene();

            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
                // Rethrowing sends a failed move, for example when the final file already exists,
                // to Down's catch.
                throw;
            }

        }
    }



    /// <summary>
    /// 获取当前下载进度（百分比）
    /// </summary>
    public float GetCurrentProgress()
    {
        string tempS = m_TempName;
        string FileS = m_FileName;
        string url = m_DownLoadURL;
        float progress = 0;
        // A finished file counts as 100. Otherwise the temp file is opened, or created empty, and
        // its length is scaled to a percent, e.g. 256 of 1024 gives 25.
        if (File.Exists(FileS))
        {
            Debug.Log("存在");
            progress = 100;
        }
        else
        {
            FileStream fs = new FileStream(m_TempName, FileMode.OpenOrCreate, FileAccess.Read);//打开文件
            long currLength = fs.Length;//当前文件的长度
            fs.Close();
            long totalLength = GetLength(url);
            Debug.Log(string.Format("得到的进度：当前的长度{0},总共的长度{1}", currLength, totalLength));
            progress = ((float)currLength / (float)totalLength) * 100;
        }
        return progress;

    }



    /// <summary>
    ///获取文件总长度 
    /// </summary>
    /// <param name="url">文件全路径</param>
    /// <returns></returns>
    private long GetLength(string url)
    {
        Debug.Log(url);
        HttpWebRequest req = null;//声明下载对象
        if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
        {
            // The callback is set on ServicePointManager and so applies process-wide; it accepts a
            // certificate only when there are no policy errors, and HTTPS requests use HTTP/1.0.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            req = WebRequest.Create(url) as HttpWebRequest;
            req.ProtocolVersion = HttpVersion.Version10;
        }
        else
        {
            req = WebRequest.Create(url) as HttpWebRequest;//创建一个新请求
        }
        try
        {
            req.Method = "HEAD";//请求方式为HEAD
            req.Referer = req.Address.Host;
            HttpWebResponse obj = (HttpWebResponse)req.GetResponse();
            // HttpWebResponse reports -1 when the server sends no Content-Length header.
            return obj.ContentLength;//返回当前文件的大小ContentLength
        }
        catch (Exception e)
        {
            Debug.Log("错误" + e);
            throw;
        }

    }


    private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
    {
        return errors == SslPolicyErrors.None;
    }


    /// <summary>
    /// 停止下载
    /// </summary>
    public void Close()
    {
        Debug.Log(string.Format("{0}下载关闭", ToString()));
        m_IsDowning = false;
        // Any running Down loop notices the stop at its next chunk boundary.
        isStop = true;
    }

    /// <summary>
    /// Set true after the first chunk is written and false when Down ends or Close runs.
    /// </summary>
    private bool m_IsDowning = false;
    private bool isStop = false;
    /// <summary>
    /// 判断是否在下载，在下载则返回true，避免多次下载
    /// </summary>
    /// <returns></returns>
    public bool GetIsDowning()
    {
        return m_IsDowning;
    }

    private Thread thread;


}
