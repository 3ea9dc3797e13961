/*
 * Appends timestamped, tagged text dumps of any object to a per-day UTF-8 file under the app's
 * persistent data folder. The first call opens one static writer and reuses it, first deleting
 * other files in the folder unless their names carry today's stamp, "mTail" or "ReadMe". Any
 * exception in opening, pruning or writing is swallowed, so a logging call never throws to its
 * caller.
 */
using UnityEngine;
using object_dump;
using System;
using System.IO;
using System.Text;

namespace Assets.Scripts.utils.MsgLog
{
    public class LogWriter
    {
        /// <summary>
        /// Shared by every call; null means the file is not yet open, and once set it is reused, so
        /// the date in the file name is fixed at the first call of the process.
        /// </summary>
        private static TextWriter msg_logger = null;
        private static FileStream fs = null;
        public static void Log_Msg(object o, string tag)
        {
            try
            {
                if (msg_logger == null)
                {
                    var msg_folder = string.Empty;
                    msg_folder = Application.persistentDataPath + "/message_log/";
                    var dt = System.DateTime.Today.ToString("yyyyMMdd");
                    if (!Directory.Exists(msg_folder))
                    {
                        Directory.CreateDirectory(msg_folder);
                    }
                    else
                    {
                        var files = Directory.GetFiles(msg_folder);
                        foreach (var f in files)
                        {
                            // The stamp is today's date as yyyyMMdd, so a log from any earlier day
                            // is deleted the first time the process logs.
                            if (!f.Contains(dt) && !f.Contains("mTail") && !f.Contains("ReadMe"))
                            {
                                File.Delete(f);
                            }
                        }
                    }
                    {
                        var master_folder = msg_folder + string.Format("message_log_{0}.txt", dt);
						// Append keeps earlier entries from the same day, and FileShare.ReadWrite
						// lets the file be opened elsewhere while this stream holds it.
						fs = new FileStream(master_folder, System.IO.FileMode.Append,
                            FileAccess.Write, FileShare.ReadWrite);
                        msg_logger = new StreamWriter(fs, Encoding.UTF8);
                    }
                }

                {
                    // Argument order is timestamp, dump, tag, but the format puts the tag in
                    // brackets before the dump.
                    string text = string.Format("{0} : [{2}] {1}", System.DateTime.Now.ToString(),
                                    object_dump.dumper.object_to_string(o), tag);
                    msg_logger.WriteLine(text);
                    // Flushing after every line puts each entry on disk even if the writer is
                    // never closed.
                    msg_logger.Flush();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
