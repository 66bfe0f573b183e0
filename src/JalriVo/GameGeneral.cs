using System;
using System.Collections;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;
using System.IO;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Collections.Concurrent;

namespace JalriVo
{
    public sealed class GameGeneral
    {
        /// <summary>
        /// sAppDir starts as the application base directory, and every other path lies under it
        /// and follows it when it changes (BELREREXServer.Init).
        /// </summary>
        public static string sAppDir = AppDomain.CurrentDomain.BaseDirectory;
        public static string sScenariosPath => Path.Combine(GameGeneral.sAppDir, "Scenarios");
        public static string sTempPath => Path.Combine(GameGeneral.sAppDir, "Temp");
        public static string sAttachmentRepoPath => Path.Combine(GameGeneral.sAppDir, "AttachmentRepo");
        public static string sDBPath => Path.Combine(GameGeneral.sAppDir, "DB");
        public static string sGISPath => Path.Combine(GameGeneral.sAppDir, "GIS");
        public static string sLogsPath => Path.Combine(GameGeneral.sAppDir, "Logs");
        public static string sConfigPath => Path.Combine(GameGeneral.sAppDir, "Config");

        private static readonly ConcurrentDictionary<int, Random> _randomDict = new ConcurrentDictionary<int, Random>();
        private static readonly RNGCryptoServiceProvider gen = new RNGCryptoServiceProvider();
        private static readonly object mobjRandomLock = new object();

        /// <summary>
        /// Returns one Random per managed thread id, seeded from the cryptographic generator so
        /// threads starting together do not share a time-based seed. Random is not thread-safe, so
        /// the returned instance should stay on the calling thread. Entries are never removed, so a
        /// reused thread id gets the existing instance.
        /// </summary>
        public static Random GetRandom()
        {
            int num = Thread.CurrentThread.ManagedThreadId;
            if (!_randomDict.ContainsKey(num))
            {
                // The lock keeps the shared RNGCryptoServiceProvider to one caller at a time, and
                // the second check inside it makes each id seeded at most once.
                lock (mobjRandomLock)
                {
                    if (!_randomDict.ContainsKey(num))
                    {
                        byte[] data = new byte[4];
                        gen.GetBytes(data);
                        int seed = BitConverter.ToInt32(data, 0);
                        Random random = new Random(seed);
                        _randomDict[num] = random;
                    }
                }
            }
            return _randomDict[num];
        }

        /// <summary>
        /// Creates the missing folders. The logs folder is made only after the database step, so
        /// that step cannot rely on it. bTest is cleared before InitDB runs.
        /// </summary>
        public static void Init()
        {
            if (!Directory.Exists(sAttachmentRepoPath))
            {
                Directory.CreateDirectory(sAttachmentRepoPath);
            }
            DBOps.bTest = false;
            DBOps.InitDB();
            if (!Directory.Exists(sLogsPath))
            {
                Directory.CreateDirectory(sLogsPath);
            }
        }

        /// <summary>
        /// Appends the exception, with the entries of its Data (the "Error at N" marks), to
        /// Exceptions.log in the Logs folder. Nothing is written while that folder is missing.
        /// </summary>
        public static void OutException(ref Exception exception)
        {
            try
            {
                StringBuilder text = new StringBuilder();
                text.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + exception.ToString());
                foreach (DictionaryEntry entry in exception.Data)
                {
                    text.AppendLine(entry.Key + " " + entry.Value);
                }
                File.AppendAllText(Path.Combine(sLogsPath, "Exceptions.log"), text.ToString());
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
            finally
            {
            }
        }
    }
}
