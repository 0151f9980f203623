/*
 * Appends timestamped messages to one log file per day in a Log folder resolved by
 * AppUtilities.GetMapPath. Null or empty messages are skipped. Any error while writing is
 * swallowed, so logging never throws to the caller.
 */
using System;
using System.Web;
using System.IO;

public class AppLogger
{
    public static void WriteLog(string strMsg)
    {
        if (!string.IsNullOrEmpty(strMsg))
        {
            StreamWriter sw = null;
            try
            {
                string logpath = AppUtilities.GetMapPath("Log");

                if (!Directory.Exists(logpath)) Directory.CreateDirectory(logpath);

                // The file name holds the current date and the writer opens it in append mode, so
                // each day gets one growing file.
                sw = new StreamWriter(Path.Combine(logpath, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), true);
                // The entry's timestamp is precise only to the minute; a separator line follows
                // each entry.
                strMsg = DateTime.Now.ToString("yyyy-MM-dd HH:mm") + ":" + strMsg;
                sw.WriteLine(strMsg);
                sw.WriteLine("====================================================");
            }
            catch (Exception)
            {
                //错误
            }
            finally
            {
                // The writer is closed in finally, so the file is released even when the write
                // fails.
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
            }
        }
    }
}
