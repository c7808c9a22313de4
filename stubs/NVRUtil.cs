// Replacement for the maker's CommonUtil library, which can't be had: only the member this service calls.
using System.Diagnostics;

namespace CommonUtil
{
    public static class NVRUtil
    {
        /// <summary>
        /// 레벨, 보낸 객체의 형식 이름과 메시지를 한 줄로 Trace 에 씁니다.
        /// </summary>
        public static void OutputDebugString(int nLevel, object sender, string strMessage)
        {
            Trace.WriteLine(nLevel + " " + sender.GetType().Name + ": " + strMessage);
        }
    }
}
