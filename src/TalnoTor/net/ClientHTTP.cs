/*
 * Runs HTTP GET and POST requests as Unity coroutines over the WWW class and hands the response to
 * a callback as text, as raw bytes, or with no argument. Each public overload builds its request
 * through PostPrivate or GetPrivate. It then yields the WWW object so the coroutine resumes only
 * once the request finishes, either logs an error or invokes the callback, and disposes the
 * request on both paths. The methods return IEnumerator, so nothing is sent until a MonoBehaviour
 * starts them with StartCoroutine.
 */
using System.Timers;
using System;
using System.Collections;
using System.Collections.Generic;
using TalnoTor;
using TalnoTor.Utility;
using UnityEngine;

namespace TalnoTor.net {
    public class ClientHTTP
    {
 		public ClientHTTP() 
        {
    	}

        /// <summary>
        /// A failed request is logged and the callback is skipped entirely, so the callback only
        /// ever sees successful responses and never hears about a failure.
        /// </summary>
        public IEnumerator Post(string url, Dictionary<string, string> val = null, Action<string> callback = null)
        {
            WWW www = PostPrivate(url, val);    
            // Yielding the WWW object suspends the coroutine until the request completes, so
            // error, text and bytes are ready on the following lines.
            yield return www;
            if (www.error != null)
            {
                Debug.LogError("ClientHTTP Post 失败!!!");
                www.Dispose();
                yield break;
            } 
            if(null != callback)
            {
                // The callback runs before Dispose, so the text is read while the request object
                // is still alive.
                callback(www.text);
            }
            www.Dispose();
        }
  
        /// <summary>
        /// Same flow as the string overload, but the callback receives the response body as a byte
        /// array.
        /// </summary>
        public IEnumerator Post(string url, Dictionary<string, string> val = null, Action<byte[]> callback = null)
        {
            WWW www = PostPrivate(url, val);    
            yield return www;
            if (www.error != null)
            {
                Debug.LogError("ClientHTTP Post 失败!!!");
                www.Dispose();
                yield break;
            } 
            if(null != callback)
            {
                callback(www.bytes);
            }
            www.Dispose();
        }

        public IEnumerator Post(string url, Dictionary<string, string> val = null, Action callback = null)
        {
            WWW www = PostPrivate(url, val);    
            yield return www;
            if (www.error != null)
            {
                Debug.LogError("ClientHTTP Post 失败!!!");
                www.Dispose();
                yield break;
            } 
            if(null != callback)
            {
                callback();
            }
            www.Dispose();
        }
        /// <summary>
        /// A non-null dictionary, even an empty one, turns each entry into a form field and sends a
        /// POST. With null, the WWW is created from the URL alone, which Unity issues as a GET.
        /// </summary>
        private WWW PostPrivate(string url, Dictionary<string, string> val = null)
        {  
            WWW www = null;
            if(null != val)
            {
                WWWForm form = new WWWForm ();    
                foreach (KeyValuePair<string, string> kvp in val) { 
                    form.AddField(kvp.Key, kvp.Value);
                }  
                www = new WWW(url, form);      
            }else
            {
                www = new WWW(url);
            }

            return www;
        }

		public IEnumerator Get(string url, Dictionary<string, string> val = null, Action callback=null)
        {
            WWW www = GetPrivate(url, val);    
            yield return www;
            if (www.error != null)
            {
                Debug.LogError("ClientHTTP Get 失败!!!");
                www.Dispose();
                yield break;
            } 
            if(null != callback)
            {
                callback();
            }
            www.Dispose();
        }

        public IEnumerator Get(string url, Dictionary<string, string> val = null, Action<string> callback=null)
        {
            WWW www = GetPrivate(url, val);    
            yield return www;
            if (www.error != null)
            {
                Debug.LogError("ClientHTTP Get 失败!!!");
                www.Dispose();
                yield break;
            } 
            if(null != callback)
            {
                callback(www.text);
            }
            www.Dispose();
        }

        public IEnumerator Get(string url, Dictionary<string, string> val = null, Action<byte[]> callback=null)
        {
            WWW www = GetPrivate(url, val);    
            yield return www;
            if (www.error != null)
            {
                Debug.LogError("ClientHTTP Get 失败!!!");
                www.Dispose();
                yield break;
            } 
            if(null != callback)
            {
                callback(www.bytes);
            }
            www.Dispose();
        }

        private WWW GetPrivate(string url, Dictionary<string, string> val = null)
        {
            string urlExt = string.Empty;
            bool isFirst = false;
            if(null != val && val.Count > 0)
            {
                isFirst = true;
                urlExt = "?";
                foreach (KeyValuePair<string, string> kvp in val) 
                {
                    // isFirst suppresses the separator before the first pair only.
                    if(isFirst)
                    {
                        isFirst = false;
                    }else
                    {
                        urlExt += '&';
                    }
                    urlExt += kvp.Key;
                    urlExt += '=';
                    urlExt += WWW.EscapeURL(kvp.Value);
                }

            }

            WWW www = new WWW(url + urlExt);    
            return www;
        }


    }

}
