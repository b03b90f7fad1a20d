/*
 * Holds KEY=VALUE settings loaded from a text file. The constructor only stores the path, Read
 * parses the file into a dictionary, and the upper-case properties look their key up in that
 * dictionary. Until Read succeeds, and for any key the file lacks, a property returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CommonClassLib.Initialize
{
    /// <summary>
    /// 初期化ファイル（KEY=VALUE 形式）の設定値
    /// </summary>
    public class InitializingInfo
    {
        private readonly string fileName;
        private Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InitializingInfo(string fileName)
        {
            this.fileName = fileName;
        }

        public string VERSION { get { return this.Get("VERSION"); } }
        public string DB_HOST { get { return this.Get("DB_HOST"); } }
        public string DB_PORT { get { return this.Get("DB_PORT"); } }
        public string DB_NAME { get { return this.Get("DB_NAME"); } }
        public string DB_USER { get { return this.Get("DB_USER"); } }
        public string DB_PASSWORD { get { return this.Get("DB_PASSWORD"); } }

        /// <summary>
        /// 初期化ファイルを読み込みます。読めなければ例外。
        /// </summary>
        public void Read()
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(this.fileName);
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner one, and values still holds whatever
                // it held before the call.
                throw new Exception(string.Format("初期化ファイル（{0}）が読み込めません。", this.fileName), ex);
            }

            var read = new Dictionary<string, string>();
            foreach (string line in lines)
            {
                int pos = line.IndexOf('=');
                // Lines with no '=' or starting with '=' are skipped, and only the first '='
                // splits the line, so "A = b=c" gives key "A" and value "b=c".
                if (pos > 0)
                {
                    // A key repeated later in the file overwrites the earlier value, and keys are
                    // compared case-sensitively.
                    read[line.Substring(0, pos).Trim()] = line.Substring(pos + 1).Trim();
                }
            }
            this.values = read;
        }

        private string Get(string key)
        {
            string value;
            return this.values.TryGetValue(key, out value) ? value : null;
        }
    }
}
