/*
 * Sends HTTP GET and POST requests as coroutines and hands the JSON-mapped response to a callback.
 * A public method first passes a throttle that remembers only the most recent URL and when it was
 * sent. It then starts the coroutine on the HttpProxy singleton and records the URL. The coroutine
 * waits for the response, decodes the body as UTF-8 and maps it with LitJson into T. The callback
 * gets true and the object only when transport, body and mapping all succeed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using pellanix;
using UnityEngine;
using UnityEngine.Networking;

public class HttpProxy : pellanix.MonoSingleton<HttpProxy> {
    /// <summary>
    /// Seconds within which a repeat of the last URL is refused; at 0 every repeat passes.
    /// </summary>
    public float MaxInterval;
    private string LastUrl = string.Empty;
    /// <summary>
    /// MinValue lets the very first request through.
    /// </summary>
    private DateTime LastTime = DateTime.MinValue;

    /// <summary>
    /// Refuses only when url equals the remembered URL and fewer than MaxInterval seconds have
    /// passed. For example, with MaxInterval 1, A at 0.0s goes, A at 0.5s is refused, B at 0.6s
    /// goes, and A at 0.7s goes because B replaced the remembered URL.
    /// </summary>
    private bool CheckMinTime(string url) {
        if (LastUrl.CompareTo(url)==0  &&  DateTime.Now < LastTime.AddSeconds(MaxInterval)) {
            return false;
        }
        return true;
    }

    private void MarkCheck(string url) {
        LastUrl = url;
        LastTime = DateTime.Now;
    }

    public void SendPostRequest<T>(string url, Dictionary<string, string> data, Action<bool, T> callback = null) where T : class {
        // A refused request only logs an error; its callback is never called.
        if (!CheckMinTime(url)) {
            Debug.LogError("[http] Send too fast = " + url );
            return;
        }
        // The coroutine runs on the singleton instance, which the getter may create. MarkCheck
        // stamps the time the request started, not when it finished.
        pellanix.MonoSingleton<HttpProxy>.instance.StartCoroutine(SendPost<T>(url, data, callback));
        MarkCheck(url);
    }

    public void SendGetRequest<T>(string url, Action<bool, T> callback = null) where T : class {
        if (!CheckMinTime(url)) {
            Debug.LogError("[http] Send too fast = " + url);
            return;
        }
        pellanix.MonoSingleton<HttpProxy>.instance.StartCoroutine(SendGet<T>(url, callback));
        MarkCheck(url);
    }

    private IEnumerator SendGet<T>(string url, Action<bool, T> callback) where T : class {
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            Debug.LogFormat("[http] Get请求:{0}",url);
            yield return www.SendWebRequest();
            // Transport failures and HTTP error statuses report (false, null) without reading the
            // body.
            if (www.isHttpError || www.isNetworkError)
            {
                Debug.LogErrorFormat("[http] {0}", www.error);
                if (callback != null)
                {
                    callback(false,null);
                }
            }
            else {
                byte[] b = www.downloadHandler.data;
                string str = Encoding.UTF8.GetString(b);
                // An empty body also reports (false, null). With no callback, a non-empty body is
                // logged but never mapped.
                if (!string.IsNullOrEmpty(str))
                {
                    Debug.LogFormat("[http] 返回:data:{0} url:{1}", str,url);
                    if (callback != null)
                    {
                        T obj = null;
                        bool ok = true;
                        try
                        {
                            // If mapping throws, obj stays null and ok becomes false, so the
                            // callback gets (false, null).
                            obj = LitJson.JsonMapper.ToObject<T>(str);
                        }
                        catch (Exception e) { 
                            Debug.LogErrorFormat("[http] {0}", e);
                            ok = false;
                        }
                        callback(ok, obj);
                    }
                }
                else if (callback != null)
                {
                    callback(false, null);
                }
            }
        }
    }

    private IEnumerator SendPost<T>(string url, Dictionary<string, string> data, Action<bool,T> callback) where  T : class {
        // Post with a string dictionary sends the entries as form fields. The handling after the
        // send matches SendGet step for step.
        using (UnityWebRequest www = UnityWebRequest.Post(url, data))
        {
            Debug.LogFormat("[http] Post请求:{0}", url);
            yield return www.SendWebRequest();
            if (www.isHttpError || www.isNetworkError)
            {
                Debug.LogErrorFormat("[http] {0}", www.error);
                if (callback != null)
                {
                    callback(false, null);
                }
            }
            else
            {
                byte[] b = www.downloadHandler.data;
                string str = Encoding.UTF8.GetString(b);
                if (!string.IsNullOrEmpty(str))
                {
                    Debug.LogFormat("[http] 返回:data:{0} url:{1}", str, url);
                    if (callback != null)
                    {
                        T obj = null;
                        bool ok = true;
                        try
                        {
                            obj = LitJson.JsonMapper.ToObject<T>(str);
                        }
                        catch (Exception e)
                        {
                            Debug.LogErrorFormat("[http] {0}", e);
                            ok = false;
                        }
                        callback(ok, obj);
                    }
                }
                else if (callback != null)
                {
                    callback(false, null);
                }
            }
        }
    }
}
