using System;
using System.Linq;
using System.Runtime.InteropServices;


/// <summary>
/// C# Wrapper for Screen Reader API written in C#: JAWS and NVDA
/// </summary>
namespace ScreenReaderAPIWrapper
{
    /// <summary>
    /// Provides easy access to the Screen Reader API (SRAPI) dll.
    /// Written in c#.
    /// </summary>
    public class ScreenReader : IScreenReader
    {
        /// <summary>
        /// SayString Method, Reads the given string. This function is used
        /// when you need to read a given literal string.  This also
        /// accepts a bool to determine if the string should interrupt
        /// what the screen reader is previously saying. The function
        /// returns true if a supported screen reader is running, otherwise false
        /// </summary>
        /// <param name="stringToSay"> The text to be read</param>
        /// <param name="interrupt"> Interrupt what the screen reader is saying</param>
        [DllImport(@"Lib\ScreenReaderApi.dll")]
        private static extern bool sayString([MarshalAs(UnmanagedType.LPStr)] String stringToSay, bool interrupt);

        /// <summary>
        /// StopSpeech Method, Tells the current screen reader to stop speaking if possible.
        /// This function is used when you need to tell the screen reader to stop speaking all together.
        /// The function returns true if it is able to tell the screen reader to stop speaking, 
        /// otherwise false.
        /// </summary>
        [DllImport(@"Lib\ScreenReaderApi.dll")]
        private static extern bool stopSpeech();

        /// <summary>
        /// GetCurrentScreenReader Method, Returns the current screen reader running
        /// as an int. This function is used when you need to know the current
        /// screen reader that is running.
        /// </summary>
        [DllImport(@"Lib\ScreenReaderApi.dll")]
        private static extern int getCurrentScreenReader();

        /// <summary>
        /// SetCurrentScreenReader Method, Returns the success of the function. 
        /// This function takes a screen reader number as an int and sets the users
        /// current screen reader to be the one supplied. The function returns true 
        /// if it is able to set the requested screen reader, otherwise false.
        /// </summary>
        /// <param name="sr"> An int that is returned from the function 
        /// getCurrentScreenReader to identify the screen reader in use</param>
        [DllImport(@"Lib\ScreenReaderApi.dll")]
        private static extern bool setCurrentScreenReader(int sr);

        /// <summary>
        /// GetCurrentScreenReaderName Method, Returns the name of the current screen reader as a string. 
        /// This function is used when you need to know the current screen reader that is running.
        /// </summary>
        [DllImport(@"Lib\ScreenReaderApi.dll")]
        private static extern string getCurrentScreenReaderName();

        /// <summary>
        /// SetScreenReader Method, Sets the current screen reader to be the one supplied. 
        /// This function takes a screen reader name as an string and sets the users
        /// current screen reader to be the one supplied. The supplied string is not case sensitive.
        /// Supported screen reader names are:
        /// Jaws and Nvda. The function returns 1 if it is able to set 
        /// the requested screen reader, returns -1 if no screen readers are 
        /// running and returns 0 if a screen reader was not set
        /// </summary>
        /// <param name="name"> The name of the screen reader to use</param>
        [DllImport(@"Lib\ScreenReaderApi.dll")]
        private static extern int setScreenReaderName([MarshalAs(UnmanagedType.LPStr)] string name);

        /// <summary>
        /// SAPIIsEnabled method, Determines if SAPI is enabled
        /// </summary>
        /// <returns> False if SAPI has been disabled by using the set method,
        /// otherwise true. </returns>
        [DllImport(@"Lib\ScreenReaderApi.dll")]
        private static extern bool sapiIsEnabled();

        /// <summary>
        /// SAPIEnable Method, Disables or enables the SAPI functionality.
        /// </summary>
        /// <param name="enable"> True to enable SAPI functions, false to disable them.</param>
        /// <returns> False if SAPI could not be enabled, otherwise true. </returns>
        [DllImport(@"Lib\ScreenReaderApi.dll")]
        private static extern bool sapiEnable(bool enable);

        /// <summary>
        /// SayStringSAPI method, has the same functionality as sayString(),
        /// but uses SAPI only. This can be used for debugging and testing purposes.
        /// </summary>
        /// <param name="stringToSay"> The string that will be read</param>
        /// <param name="interrupt"> True of this speech will interupt any other speech. </param>
        /// <returns> True if the speech was successful, false otherwise </returns>
        [DllImport(@"Lib\ScreenReaderApi.dll")]
        private static extern bool sapiSayString([MarshalAs(UnmanagedType.LPStr)] String stringToSay, bool interrupt);

        /// <summary>
        /// The rate passed here has already been limited to 0 through 100 by the SapiRate setter.
        /// </summary>
        [DllImport(@"Lib\ScreenReaderApi.dll")]
        private static extern bool sapiSetRate(int rate);

        /// <summary>
        /// The native library reports the current SAPI rate as an int.
        /// </summary>
        [DllImport(@"Lib\ScreenReaderApi.dll")]
        private static extern int sapiGetRate();

        /// <summary>
        /// Simple wrapper for sayString that interrupts other speech.
        /// </summary>
        /// <param name="stringToSay"> the string that will be read.</param>
        public void SayString(string stringToSay)
        {
            // This overload always interrupts current speech. Use the two-argument form to queue
            // text behind it instead.
            SayString(stringToSay, true);
        }

        /// <summary>
        /// Wrapper for the sayString that has take an interupt parameter.
        /// </summary>
        /// <param name="stringToSay"> The string to be read. </param>
        /// <param name="isInterrupt"> True if the speech should interupt other speech, false otherwise</param>
        public void SayString(string stringToSay, bool isInterrupt)
        {
            // The native result, which says whether a supported screen reader is running, is
            // discarded. The text may therefore go unspoken without any indication to the caller.
            sayString(stringToSay, isInterrupt);
        }

        /// <summary>
        /// Wrapper for the sayStringSAPI method.
        /// </summary>
        /// <param name="stringToSay"> The string to read</param>
        public void SAPISayString(string stringToSay)
        {

            // This overload interrupts by default, matching the SayString overload.
            SAPISayString(stringToSay, true);
        }

        /// <summary>
        /// Wrapper for the sayStringSAPI method
        /// </summary>
        /// <param name="stringToSay"> The string to be read</param>
        /// <param name="isInterrupt"> True if this string should interupt other speech, false otherwise</param>
        public void SAPISayString(string stringToSay, bool isInterrupt)
        {
            // As with SayString, the success flag from the SAPI call is dropped.
            sapiSayString(stringToSay, isInterrupt);
        }

        /// <summary>
        /// Returns the native result: true only if the current screen reader could be told to stop.
        /// </summary>
        public bool StopSpeech()
        {
            return stopSpeech();
        }

        /// <summary>
        /// Wrapper for getter and setter for the internal number representation of the current
        /// Screen Reader.
        /// 
        /// Set takes 4 int representations
        /// 1. FreedomScientific Jaws
        /// 2. NVDA
        /// -1. No supported screen readers running
        /// 0. There is a screen reader running that is currently not supported
        ///
        /// </summary>
        public int ScreenReaderNumber
        {
            get
            {
                return getCurrentScreenReader();
            }
            set
            {
                // The success flag from setCurrentScreenReader is ignored. Assigning -1 or 0,
                // which the getter uses to report that no supported reader is running, is passed
                // through unchanged.
                setCurrentScreenReader(value);
            }
        }

        /// <summary>
        /// Wrapper for the getter and setter of the name of the Current screen reader
        /// that is used by the SR_API
        /// </summary>
        /// <returns>String representation</returns>
        public string ScreenReaderName
        {
            get
            {
                // The string return is marshalled with the default conversion for this P/Invoke
                // signature, not the LPStr marshalling used on the input strings.
                return getCurrentScreenReaderName();
            }
            set
            {
                // The native call returns 1, 0 or -1 to report the outcome, but the setter drops
                // it. A failed switch is only visible by reading ScreenReaderName again.
                setScreenReaderName(value);
            }
        }

        /// <summary>
        /// Wrapper for the getter and setter for SAPI speech calls. 
        /// Setter takes a bool if set to true SAPI speech will be enabled.
        /// </summary>
        public bool SapiEnabled
        {
            get
            {
                return sapiIsEnabled();
            }
            set
            {
                // The result is ignored. Whether SAPI actually changed state can be checked
                // through the getter, which reports false only after SAPI has been disabled
                // through this setter.
                sapiEnable(value);
            }
        }


        /// <summary>
        /// Wrapper for the getter and setter for SAPI rate. The value set is clamped to the range 0 to 100.
        /// </summary>
        public int SapiRate
        {
            get
            {
                // The getter returns whatever the native library reports, with no clamping applied
                // on this side.
                return sapiGetRate();
            }
            set
            {
                // Out-of-range rates are clamped rather than rejected, so a setter call never
                // throws. For example, 150 is sent as 100 and -5 is sent as 0.
                if (value < 0)
                {
                    value = 0;
                }
                else if (value > 100)
                {
                    value = 100;
                }
                // The boolean result of sapiSetRate is discarded, so callers only learn the
                // effective rate by reading SapiRate back.
                sapiSetRate(value);
            }
        }

    }
}
