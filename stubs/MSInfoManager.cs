// Replacement for the maker's MSLib.MSInfo library, which can't be had: the server's folder and the
// values of its INI file, MSInfo.ini in that folder.
using System;
using System.IO;

namespace MSLib.MSInfo
{
    public static class MSInfoManager
    {
        public const string CommonSession = "Common";

        /// <summary>
        /// 서버 폴더: 프로그램이 실행되는 폴더, 구분자로 끝납니다.
        /// </summary>
        public static string Path
        {
            get
            {
                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                string strSeparator = System.IO.Path.DirectorySeparatorChar.ToString();
                return strPath.EndsWith(strSeparator) ? strPath : strPath + strSeparator;
            }
        }

        /// <summary>
        /// Path 의 MSInfo.ini 에서 주어진 섹션의 키 값을 읽습니다. 없으면 "" (Windows 의 profile API 처럼).
        /// </summary>
        public static string IniReadValue(string strSection, string strKey)
        {
            string strFile = Path + "MSInfo.ini";
            if (!File.Exists(strFile))
            {
                return "";
            }
            string strCurrentSection = null;
            foreach (string strRawLine in File.ReadAllLines(strFile))
            {
                string strLine = strRawLine.Trim();
                int nEqual = strLine.IndexOf('=');
                if (strLine.StartsWith("[") && strLine.EndsWith("]"))
                {
                    strCurrentSection = strLine.Substring(1, strLine.Length - 2).Trim();
                }
                else if (nEqual > 0
                    && string.Equals(strCurrentSection, strSection, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(strLine.Substring(0, nEqual).Trim(), strKey, StringComparison.OrdinalIgnoreCase))
                {
                    return strLine.Substring(nEqual + 1).Trim();
                }
            }
            return "";
        }
    }
}
