using System;
using System.Media;

namespace EVVETIA.GEN.Tools
{
    public static class SymelorSound
    {
        /// <summary>
        /// Sounds a tone of the given frequency and duration on Windows. Elsewhere (Mono on
        /// Linux) Console.Beep is not available, so the system beep is played instead and the
        /// arguments are ignored. Errors are ignored: the sound is only a hint.
        /// </summary>
        public static void Beep(int frequencyHz, int durationMs)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    Console.Beep(frequencyHz, durationMs);
                else
                    SystemSounds.Beep.Play();
            }
            catch (Exception)
            {
            }
        }
    }
}
