/*
 * Declares the speech contract: speak text through the active screen reader or SAPI, stop speech,
 * and get or set reader and SAPI settings.
 */
namespace ScreenReaderAPIWrapper
{
    public interface IScreenReader
    {
        void SayString(string stringToSay);
        /// <summary>
        /// The one-argument overloads call these with isInterrupt set to true.
        /// </summary>
        void SayString(string stringToSay, bool isInterrupt);
        void SAPISayString(string stringToSay);
        void SAPISayString(string stringToSay, bool isInterrupt);
        bool StopSpeech();
        int ScreenReaderNumber { get; set; }
        string ScreenReaderName { get; set; }
        bool SapiEnabled { get; set; }
        int SapiRate { get; set; }
    }
}
