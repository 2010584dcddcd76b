/*
 * Downloads URLs one queued job at a time. While a request runs, it dispatches LoadingEvent
 * progress under an optional tag. The bytes are then either written to a file or handed to the
 * caller.
 */
using System.Collections;
using UnityEngine;
using pellanix.events;
using UnityEngine.Networking;
using System;
using System.Collections.Generic;
using pellanix.net;

namespace pellanix.assets
{
    public class DownLoadManager : MonoSingleton<DownLoadManager>
    {
        private bool isLoading = false;
        private Queue<Action> queue = new Queue<Action>();

        void Update()
        {
            // Starts at most one queued job per frame, and none while isLoading is set.
            if (!isLoading && queue.Count > 0)
            {
                var eve = queue.Dequeue();
                eve();
            }
        }

        public void DownLoad(string url, string savePath, Action<bool> onComplate, string loadingTag = null)
        {         
            queue.Enqueue(() =>
            {
                // The queue is blocked until the completion lambda clears the flag, which happens
                // after the file write and the caller's callback.
                isLoading = true;
                StartCoroutine(Load(url, (ret, bytes) =>
                {
                    if (ret)
                    {
                        // The file is written before onComplate runs, so the callback can read it
                        // at savePath.
                        IOUtils.WriteFile(savePath, bytes);
                    }
                    onComplate?.Invoke(ret);
                    isLoading = false;
                }, loadingTag));
            });
        }

        public void DownLoad(string url, Action<bool, byte[]> onComplate, string loadingTag = null)
        {
            queue.Enqueue(() =>
            {
                // The bytes go to the caller; nothing is written to disk.
                isLoading = true;
                StartCoroutine(Load(url, (ret, bytes) =>
                {
                    onComplate?.Invoke(ret, bytes);
                    isLoading = false;
                }, loadingTag));
            });
        }

        IEnumerator Load(string url, Action<bool, byte[]> onComplate, string loadingTag = null)
        {
            Debug.LogFormat("正在下载{0}", url);
            using (UnityWebRequest www = UnityWebRequest.Get(url))
            {
                // The request is not yielded on; the loop below polls isDone each frame so
                // progress can be reported in between.
                www.SendWebRequest();
                while (!www.isDone)
                {
                    if (!string.IsNullOrEmpty(loadingTag))
                    {
                        EventDispatcher.instance.DispatchEvent<LoadingEvent>(new LoadingEvent(loadingTag, www.downloadProgress, string.Empty));
                    }
                    yield return null;
                }
                // Sent once the request is done, whether it succeeded or failed, so a loading view
                // reaches 1 before the result is handled.
                if (www.isDone && !string.IsNullOrEmpty(loadingTag))
                {
                    EventDispatcher.instance.DispatchEvent<LoadingEvent>(new LoadingEvent(loadingTag, 1, string.Empty));
                }

                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.LogErrorFormat("下载失败：{0} error：{1}", url, www.error);
                    // A failure hands the callback null instead of bytes.
                    onComplate?.Invoke(false, null);
                }
                else
                {
                    onComplate?.Invoke(true, www.downloadHandler.data);
                }
            }
        }
    }
}
