// Stand-in for System.Speech, which Mono does not have: it stands for the speech device and
// writes what it would say to the console.
using System;

namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer : IDisposable
    {
        public void Speak(string textToSpeak)
        {
            Console.WriteLine("[speech] " + textToSpeak);
        }

        public void Dispose()
        {
        }
    }
}
