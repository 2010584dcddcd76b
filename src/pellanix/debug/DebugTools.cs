/*
 * An in-game log viewer that writes every non-warning log message to a file under the temp path
 * and keeps the newest messages in memory for an on-screen text area. Awake opens the file and
 * subscribes to Unity's log callback, and OnDestroy closes it. A tap or click within 100 pixels of
 * the bottom-left corner shows the panel, and its Back button hides it.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace pellanix.debug
{
    class DebugTools : ConsoleBase
    {
        private bool isShow = false;
        /// <summary>
        /// Size in bytes above which the log file is emptied when it is opened.
        /// </summary>
        private const long MAX_LENGTH = 100000000;
        private StreamWriter writer;

        private string logFilePath
        {
            get { return FilePathTools.tmpPath + "/log.txt"; }
        }
        
        private string logString = string.Empty;
        protected  override void Awake()
        {
            base.Awake();
            Init();
            Application.logMessageReceived += OnLogMessage;
        }

        void OnDestroy()
        {
            writer.Close();
            Application.logMessageReceived -= OnLogMessage;
        }

        private void Update()
        {
            if (Input.touchCount > 0 )
            {
                Vector2 pos = Input.GetTouch(0).position;
                if (pos.x<100 && pos.y<100)
                {
                    isShow = true;    
                }
            }
            
            if (Input.GetMouseButtonDown(0))
            {
                Vector2 pos = Input.mousePosition;
                if (pos.x<100 && pos.y<100)
                {
                    isShow = true;    
                }
            }
        }

        private void OnLogMessage(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Warning)
            {
                return;
            }

            // Only errors get their stack trace appended, on a new line; other types, including
            // exceptions, log the message alone.
            var content = type != LogType.Error ? string.Empty : "\r\n" + stackTrace;
            var log = string.Format("{0} {1} {2} {3}", DateTime.Now.ToString("yy-MM-dd HH:mm:ss"), type, condition, content);
            Write(log);
            // Newest entries are prepended and the buffer is cut to its first 10,000 characters,
            // so the oldest text is dropped first.
            logString = log + "\n" + logString;
            logString = logString.Substring(0, Mathf.Min(10000, logString.Length));
        }

        protected  void OnGUI()
        {
            if (isShow)
            {
                GUILayout.BeginVertical();
                if (Button("Back"))
                {
                    isShow = false;
                }

                // While a finger moves, the scroll position shifts by its vertical delta before
                // the scroll view is drawn with that position.
                if (Input.touchCount > 0)
                {
                    var touch = Input.GetTouch(0);
                    //鼠标拖动列表
                    if (touch.phase == TouchPhase.Moved)
                    {
                        var pos = ScrollPosition;
                        pos.y += Input.GetTouch(0).deltaPosition.y;
                        ScrollPosition = pos;
                    }
                }
                
                
                ScrollPosition = GUILayout.BeginScrollView(ScrollPosition, GUILayout.MinWidth(MainWindowFullWidth));
                GUILayout.TextArea(logString, TextStyle, GUILayout.ExpandHeight(true), GUILayout.MaxWidth(MainWindowWidth));
                GUILayout.EndScrollView();
                GUILayout.EndVertical();
            }
        }
        
        
        private void Init()
        {
            Debug.LogFormat("日志文件地址：{0}", logFilePath);
            PathUtils.CreateFolderByFilePath(logFilePath);
            // OpenOrCreate keeps the existing contents, and the writer appends at the end unless
            // the file exceeded MAX_LENGTH, in which case it is first truncated to zero.
            var stream = new FileStream(logFilePath, FileMode.OpenOrCreate, FileAccess.Write);
            if (stream.Length > MAX_LENGTH)
            {
                //重新写入
                stream.Seek(0, SeekOrigin.Begin);
                stream.SetLength(0);
            }
            stream.Seek(0, SeekOrigin.End);    
            writer = new StreamWriter(stream, Encoding.UTF8);
            // Each line is written through at once, so entries reach the file without waiting for
            // the Close in OnDestroy.
            writer.AutoFlush = true;
        }

        private void Write(string log)
        {
            writer.WriteLine(log);
        }
    }
}
