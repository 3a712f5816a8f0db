using System.Speech.Synthesis;

namespace Crayfish
{
    /// <summary>
    /// Speaks notifications through the system's speech synthesizer.
    /// </summary>
    static class NotificationSynthesis
    {
        public static void Speak(string text)
        {
            using (SpeechSynthesizer synthesizer = new SpeechSynthesizer())
            {
                synthesizer.Speak(text);
            }
        }
    }
}
