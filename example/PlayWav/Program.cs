/*
 * Main checks for exactly one argument, sets up the sound system and the event callback, loads the
 * file into player 0 and plays it. It then prints the position every 250 ms until the callback
 * sets m_ended at track end. It returns 2 for a wrong argument count, 1 if the load fails and 0
 * once playback has ended.
 */
using System;
using System.Threading;
using AudioDjStudioApi;

namespace PlayWav
{
    // The README's example: loads the WAV file named on the command line into a player,
    // plays it to its end and prints each player event and the position as it advances.
    internal static class Program
    {
        private static readonly ManualResetEvent m_ended = new ManualResetEvent(false);

        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: mono PlayWav.exe file.wav");
                return 2;
            }
            AudioDjStudioApiObj audioDj = new AudioDjStudioApiObj();
            audioDj.InitSoundSystem(1, 0, 0, 0, 0);
            // The GC.KeepAlive call after Dispose keeps this delegate from being collected while
            // the library may still call it.
            CallbackForPlayersEvents callback = new CallbackForPlayersEvents(OnPlayerEvent);
            audioDj.CallbackForPlayersEventsSet(callback);

            enumErrorCodes nError = audioDj.LoadSound(0, args[0]);
            if (nError != enumErrorCodes.ERR_NOERROR)
            {
                Console.WriteLine("Cannot load " + args[0] + ": error " + (int)nError);
                audioDj.Dispose();
                return 1;
            }
            Console.WriteLine("Duration: " + audioDj.GetSoundDuration(0) + " ms (" + audioDj.GetFormattedSoundDuration(0) + ")");
            audioDj.PlaySound(0);
            // WaitOne returns false on each 250 ms timeout and true once m_ended is set, which
            // ends the loop.
            while (!m_ended.WaitOne(250))
            {
                Console.WriteLine("Position: " + audioDj.GetCurrentPos(0) + " ms (" + audioDj.GetCurrentPosString(0, false, true) + ")");
            }
            audioDj.Dispose();
            GC.KeepAlive(callback);
            return 0;
        }

        private static void OnPlayerEvent(enumPlayerEvents nEvent, short nPlayerIndex, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength)
        {
            Console.WriteLine("Event: " + nEvent + " on player " + nPlayerIndex);
            if (nEvent == enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED)
            {
                m_ended.Set();
            }
        }
    }
}
