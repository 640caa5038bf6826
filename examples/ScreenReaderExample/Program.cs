/*
 * Reads a reader name and a SAPI rate from the command line and prints what the ScreenReader
 * settings read back as. It then speaks every remaining argument through the current reader and
 * through SAPI, and prints whether StopSpeech succeeded.
 */
using System;
using ScreenReaderAPIWrapper;

namespace ScreenReaderExample
{
    /// <summary>
    /// Usage: ScreenReaderExample READER-NAME SAPI-RATE TEXT...
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            IScreenReader reader = new ScreenReader();
            // Fewer than two arguments makes args[0] or args[1] throw, and a non-numeric rate
            // makes int.Parse throw.
            reader.ScreenReaderName = args[0];
            Console.WriteLine("ScreenReaderName: {0}, ScreenReaderNumber: {1}", reader.ScreenReaderName, reader.ScreenReaderNumber);
            reader.SapiRate = int.Parse(args[1]);
            Console.WriteLine("SapiRate: {0}, SapiEnabled: {1}", reader.SapiRate, reader.SapiEnabled);
            for (int i = 2; i < args.Length; i++)
            {
                // i == 2 lets only the first text interrupt; each later argument queues behind it.
                reader.SayString(args[i], i == 2);
                reader.SAPISayString(args[i], i == 2);
            }
            Console.WriteLine("StopSpeech: {0}", reader.StopSpeech());
        }
    }
}
