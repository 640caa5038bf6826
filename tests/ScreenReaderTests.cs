/*
 * Checks speaking, stopping and the reader and SAPI settings by comparing the lines written to the
 * log file named in SCREENREADER_STUB_LOG. Every test first sets the reader number, name, SAPI
 * flag or rate it relies on, so the result does not depend on which test ran before.
 */
using System;
using System.IO;
using ScreenReaderAPIWrapper;
using Xunit;

namespace ScreenReaderAPIWrapper.Tests
{
    /// <summary>
    /// Runs ScreenReader against the native stand-in, whose state is one per process. All tests
    /// stay in this one class so that xunit runs them one after another.
    /// </summary>
    public class ScreenReaderTests
    {
        /// <summary>
        /// xunit builds a new class instance per test, so each test gets its own wrapper, though
        /// the native state behind it is shared.
        /// </summary>
        private readonly IScreenReader reader = new ScreenReader();

        /// <summary>
        /// Returns the lines that the stand-in spoke while the action ran.
        /// </summary>
        private static string[] Spoken(Action action)
        {
            // If the variable is unset, log is null and File.WriteAllText throws
            // ArgumentNullException.
            string log = Environment.GetEnvironmentVariable("SCREENREADER_STUB_LOG");
            // The log is emptied first, so the returned lines come only from this action.
            File.WriteAllText(log, "");
            action();
            return File.ReadAllLines(log);
        }

        [Fact]
        public void SayStringSpeaksOnTheCurrentReader()
        {
            reader.ScreenReaderNumber = 2;
            // SayString with one argument interrupts and passing false queues, and reader 2 is
            // logged as "Nvda".
            Assert.Equal(new[] { "Nvda interrupting: Hello", "Nvda queued: World" },
                Spoken(() => { reader.SayString("Hello"); reader.SayString("World", false); }));
        }

        [Fact]
        public void SAPISayStringSpeaksThroughSapi()
        {
            reader.SapiEnabled = true;
            reader.SapiRate = 40;
            // The logged rate 40 shows that SapiRate is applied to SAPI speech.
            Assert.Equal(new[] { "SAPI rate 40 interrupting: Hello", "SAPI rate 40 queued: World" },
                Spoken(() => { reader.SAPISayString("Hello"); reader.SAPISayString("World", false); }));
        }

        [Fact]
        public void StopSpeechStopsTheCurrentReader()
        {
            reader.ScreenReaderNumber = 1;
            bool stopped = false;
            // The lambda stores StopSpeech's result in stopped, so both the log line and the
            // return value can be checked.
            Assert.Equal(new[] { "Jaws: speech stopped" }, Spoken(() => stopped = reader.StopSpeech()));
            Assert.True(stopped);
        }

        [Fact]
        public void ScreenReaderNumberSwitchesTheReader()
        {
            reader.ScreenReaderNumber = 1;
            Assert.Equal(1, reader.ScreenReaderNumber);
            reader.ScreenReaderNumber = 2;
            Assert.Equal(2, reader.ScreenReaderNumber);
        }

        [Fact]
        public void ScreenReaderNameAndNumberSelectTheSameReader()
        {
            // The name matches regardless of case, and then reads back as "Nvda" with number 2.
            reader.ScreenReaderName = "nVdA";
            Assert.Equal("Nvda", reader.ScreenReaderName);
            Assert.Equal(2, reader.ScreenReaderNumber);
            reader.ScreenReaderNumber = 1;
            Assert.Equal("Jaws", reader.ScreenReaderName);
        }

        [Fact]
        public void SapiEnabledTurnsSapiOffAndOn()
        {
            reader.SapiEnabled = false;
            Assert.False(reader.SapiEnabled);
            reader.SapiEnabled = true;
            Assert.True(reader.SapiEnabled);
        }

        [Fact]
        public void SapiRateIsSetAndRead()
        {
            reader.SapiRate = 30;
            Assert.Equal(30, reader.SapiRate);
        }

        [Fact]
        public void SapiRateIsClampedAtBothEnds()
        {
            // 150 reads back as 100 and -5 as 0, so the rate is kept between 0 and 100.
            reader.SapiRate = 150;
            Assert.Equal(100, reader.SapiRate);
            reader.SapiRate = -5;
            Assert.Equal(0, reader.SapiRate);
        }

        [Fact]
        public void UnknownReaderLeavesTheCurrentOne()
        {
            reader.ScreenReaderNumber = 2;
            // Neither "Narrator" nor number 3 matches a known reader, so both setters leave Nvda
            // selected.
            reader.ScreenReaderName = "Narrator";
            reader.ScreenReaderNumber = 3;
            Assert.Equal(2, reader.ScreenReaderNumber);
            Assert.Equal("Nvda", reader.ScreenReaderName);
        }

        [Fact]
        public void SapiTurnedOffSpeaksNothing()
        {
            reader.SapiEnabled = false;
            // With SAPI turned off, SAPISayString writes nothing to the log.
            Assert.Empty(Spoken(() => reader.SAPISayString("Hello")));
        }
    }
}
