/*
 * Applies and removes each kind of effect, then checks tempo, rate and pitch, the equalizer's
 * bands, a custom DSP callback and VST plug-ins against a live engine object. xUnit builds a new
 * instance for each test, so the constructor starts a fresh sound system and registers
 * OnPlayerEvent, and Dispose releases it afterwards. VU-meter events reach the callback and are
 * appended to m_leftLevels. Tests poll that list through WaitUntil and then assert on the first
 * level received. Sounds come from the Wav helper, and only player 0 is ever loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace AudioDjStudioApi.Tests
{
    // Effects, tempo and rate, custom DSPs and VST plug-ins, through the managers as a caller uses them.
    public class EffectsTests : IDisposable
    {
        /// <summary>
        /// A new engine object exists for every test, because xUnit builds a new class instance per
        /// test.
        /// </summary>
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        /// <summary>
        /// The callback appends to this list while the test reads it, so every access locks on the
        /// list itself.
        /// </summary>
        private readonly List<int> m_leftLevels = new List<int>();
        /// <summary>
        /// Keeping the delegate in a field keeps it reachable for the life of the test object after
        /// it is handed to the engine.
        /// </summary>
        private readonly CallbackForPlayersEvents m_callback;

        public EffectsTests()
        {
            // The delegate is stored before the sound system starts, so the same instance is both
            // kept alive and registered.
            m_callback = OnPlayerEvent;
            // Only player index 0 is used below. Player index 5 is expected to be refused in
            // TempoAndEffectsNeedAValidPlayerAndALoadedSound.
            m_audioDj.InitSoundSystem(1, 0, 0, 0, 0);
            m_audioDj.CallbackForPlayersEventsSet(m_callback);
        }

        public void Dispose()
        {
            m_audioDj.Dispose();
        }

        /// <summary>
        /// Only VU-meter progress events are kept, storing nData1 of each in arrival order. Every
        /// other event is ignored.
        /// </summary>
        private void OnPlayerEvent(enumPlayerEvents nEvent, short nPlayerIndex, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength)
        {
            if (nEvent == enumPlayerEvents.enPlayerEvent_StreamVUMeterProgress)
                lock (m_leftLevels) m_leftLevels.Add(nData1);
        }

        /// <summary>
        /// Polls at most 150 times, 20 ms apart, which is about 3 seconds. On timeout it returns
        /// without failing, so the caller's next assert reports the problem.
        /// </summary>
        private static void WaitUntil(Func<bool> done)
        {
            for (int i = 0; i < 150 && !done(); i++) Thread.Sleep(20);
        }

        [Fact]
        public void EachKindOfEffectIsAppliedAndRemovedOnAPlayingPlayer()
        {
            // Each effect is exercised on a player that is already playing, and the test finally
            // checks that the player kept playing throughout.
            EffectsMan fx = m_audioDj.Effects;
            m_audioDj.LoadSound(0, Wav.Tone("fx", 3000));
            m_audioDj.PlaySound(0);
            // Channel mask 0 is passed unchanged to every effect that takes a mask.
            var ch = (enumChannelMasks)0;
            // Each entry holds apply, query and remove calls. The query lambdas ignore the query's
            // return code and report only the ref flag, so a failed query reads as not applied.
            var kinds = new (Func<enumErrorCodes> apply, Func<bool> applied, Func<enumErrorCodes> remove)[]
            {
                (() => fx.AutoWahApply(0, ch, 50, 50, 20, 2, 6, 500, 0), () => { bool b = false; fx.AutoWahIsApplied(0, ref b); return b; }, () => fx.AutoWahReset(0)),
                (() => fx.BassBoostApply(0, 100, 6, 0), () => { bool b = false; fx.BassBoostIsApplied(0, ref b); return b; }, () => fx.BassBoostReset(0)),
                (() => fx.ChannelsRemapApply(0, IntPtr.Zero, 2), () => { bool b = false; fx.ChannelsRemapIsApplied(0, ref b); return b; }, () => fx.ChannelsRemapReset(0)),
                (() => fx.ChorusApply(0, ch, 50, 50, 20, 1, 5, 1, 0), () => { bool b = false; fx.ChorusIsApplied(0, ref b); return b; }, () => fx.ChorusReset(0)),
                (() => fx.CompressorApply(0, ch, 0, -20, 3, 10, 200, 0), () => { bool b = false; fx.CompressorIsApplied(0, ref b); return b; }, () => fx.CompressorReset(0)),
                (() => fx.DistortionApply(0, ch, 20, 50, 50, 10, 100, 0), () => { bool b = false; fx.DistortionIsApplied(0, ref b); return b; }, () => fx.DistortionReset(0)),
                (() => fx.EchoApply(0, ch, 50, 50, 30, 250, true, 0), () => { bool b = false; fx.EchoIsApplied(0, ref b); return b; }, () => fx.EchoReset(0)),
                (() => fx.FreeverbApply(0, ch, 50, 50, 0.5f, 0.5f, 1, 0, 0), () => { bool b = false; fx.FreeverbIsApplied(0, ref b); return b; }, () => fx.FreeverbReset(0)),
                (() => fx.PhaserApply(0, ch, 50, 50, 20, 1, 4, 300, 0), () => { bool b = false; fx.PhaserIsApplied(0, ref b); return b; }, () => fx.PhaserReset(0)),
                (() => fx.FilterApply(0, (enumFilterNames)0, (enumFilterTypes)0, 1000, 0, 100, 0), () => { bool b = false; fx.FilterIsApplied(0, ref b); return b; }, () => fx.FilterReset(0)),
                (() => fx.FilterVocalRemoverApply(0, 80, 100, 200), () => { bool b = false; fx.FilterVocalRemoverIsApplied(0, ref b); return b; }, () => fx.FilterVocalRemoverReset(0)),
                (() => fx.DirectXEffectApply(0, (enumDirectXEffects)3, 0), () => { bool b = false; fx.DirectXEffectIsApplied(0, (enumDirectXEffects)3, ref b); return b; }, () => fx.DirectXEffectReset(0, (enumDirectXEffects)3)),
                (() => fx.DcOffsetRemovalEnable(0, true), () => { bool b = false; fx.DcOffsetRemovalIsEnabled(0, ref b); return b; }, () => fx.DcOffsetRemovalEnable(0, false)),
                (() => fx.MPXEnable(0, true), () => { bool b = false; fx.MPXIsEnabled(0, ref b); return b; }, () => fx.MPXEnable(0, false)),
                (() => fx.EqualizerEnable(0, true), () => { bool b = false; fx.EqualizerIsEnabled(0, ref b); return b; }, () => fx.EqualizerEnable(0, false)),
                (() => fx.NormalizationEnable(0, true, 90, 5, 5), () => { bool b = false; fx.NormalizationIsEnabled(0, ref b); return b; }, () => fx.NormalizationEnable(0, false, 0, 0, 0)),
                (() => fx.PreAmplifierEnable(0, true), () => { bool b = false; fx.PreAmplifierIsEnabled(0, ref b); return b; }, () => fx.PreAmplifierEnable(0, false)),
                (() => fx.SoundDirectionEnable(0, true), () => { bool b = false; fx.SoundDirectionIsEnabled(0, ref b); return b; }, () => fx.SoundDirectionEnable(0, false)),
            };
            // The 18 kinds run one at a time, each confirmed on and then off before the next
            // starts, so an effect that stays applied fails at its own entry.
            foreach (var kind in kinds)
            {
                Assert.Equal(enumErrorCodes.ERR_NOERROR, kind.apply());
                Assert.True(kind.applied());
                Assert.Equal(enumErrorCodes.ERR_NOERROR, kind.remove());
                Assert.False(kind.applied());
            }
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, m_audioDj.GetPlayerStatus(0));
        }

        [Fact]
        public void TempoAndRateMoveThePositionFasterAndShortenTheDurationWhilePitchDoesNot()
        {
            // Tempo halves the effective duration, and rate halves it again on top of tempo, while
            // pitch leaves duration alone. The unaltered duration stays readable.
            EffectsMan fx = m_audioDj.Effects;
            m_audioDj.LoadSound(0, Wav.Write("tempo", 4000));
            // Tempo 100 takes the 4000 ms sound to 2000 ms. Pitch 3 set next does not change that.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, fx.PlaybackTempoSet(0, 100));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, fx.PlaybackPitchSet(0, 3));
            double duration = 0;
            m_audioDj.SoundDurationGet(0, ref duration, true);
            Assert.Equal(2000, duration, 0);
            // Rate 100 on top of tempo 100 halves the 2000 ms again, giving 1000 ms. Passing false
            // instead of true returns the original 4000 ms.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, fx.PlaybackRateSet(0, 100));
            m_audioDj.SoundDurationGet(0, ref duration, true);
            Assert.Equal(1000, duration, 0);
            m_audioDj.SoundDurationGet(0, ref duration, false);
            Assert.Equal(4000, duration, 0);
            float tempo = 0, rate = 0, ratio = 0, pitch = 0;
            fx.PlaybackTempoGet(0, ref tempo);
            fx.PlaybackRateGet(0, ref rate);
            fx.PlaybackRateRatioGet(0, ref ratio);
            fx.PlaybackPitchGet(0, ref pitch);
            // The rate ratio reads 2 for a rate of 100.
            Assert.Equal(new[] { 100f, 100f, 2f, 3f }, new[] { tempo, rate, ratio, pitch });

            m_audioDj.PlaySound(0);
            Thread.Sleep(300);
            // After 300 ms of wall time the position must already lie between 1100 and 2400 ms,
            // since playback runs faster than real time.
            Assert.InRange(m_audioDj.GetCurrentPos(0), 1100, 2400);

            // Another sound starts at its own speed.
            m_audioDj.LoadSound(0, Wav.Write("tempo2", 1000));
            fx.PlaybackTempoGet(0, ref tempo);
            m_audioDj.SoundDurationGet(0, ref duration, true);
            // Loading a new sound puts tempo back to 0 and reports the new sound's plain 1000 ms
            // length.
            Assert.Equal((0f, 1000.0), (tempo, duration));
        }

        [Fact]
        public void TheEnabledPreAmplifierChangesTheLevelsReported()
        {
            // The pre-amplifier is set to 50 percent and enabled before playback, so the first VU
            // level reported already includes it.
            EffectsMan fx = m_audioDj.Effects;
            m_audioDj.LoadSound(0, Wav.Tone("preamp", 3000));
            fx.PreAmplifierValueSet(0, 50, enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
            fx.PreAmplifierEnable(0, true);
            m_audioDj.PlaySound(0);
            // The test waits for at least one VU event before reading the first level.
            WaitUntil(() => { lock (m_leftLevels) return m_leftLevels.Count > 0; });
            lock (m_leftLevels) Assert.Equal(8000, m_leftLevels.First());
            float value = 0;
            // The value is read back in the same percentage scale it was set in.
            fx.PreAmplifierValueGet(0, ref value, enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
            Assert.Equal(50, value);
        }

        [Fact]
        public void ACustomDspReceivesThePcmOfItsPlayingPlayer()
        {
            // Registers a managed callback as an internal DSP and checks the samples and the user
            // value it receives during playback.
            CustomDSPs dsp = m_audioDj.CustomDSP;
            var samples = new List<short>();
            var userData = new List<int>();
            DSPCallbackFunction callback = (buffer, length, user) =>
            {
                // The length is taken in bytes of 16-bit samples. For example, a length of 4096
                // gives 2048 shorts copied from the native buffer.
                short[] block = new short[length / 2];
                Marshal.Copy(buffer, block, 0, block.Length);
                lock (samples) { samples.AddRange(block); userData.Add(user); }
            };
            m_audioDj.LoadSound(0, Wav.Tone("dsp", 2000));
            // An id of 0 means the load failed.
            int id = dsp.InternalLoad(0);
            Assert.NotEqual(0, id);
            // The engine receives a native function pointer made from the delegate. The delegate
            // must stay alive until the DSP is freed, which GC.KeepAlive at the end ensures.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, dsp.InternalSetFunction(0, id, Marshal.GetFunctionPointerForDelegate(callback)));
            // The value 7 passed here returns as the user argument of every callback, as checked
            // below.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, dsp.Enable(0, id, true, 7, 0));
            m_audioDj.PlaySound(0);
            // Playback runs until more than 8000 samples have arrived. The player is then stopped
            // before the DSP is freed.
            WaitUntil(() => { lock (samples) return samples.Count > 8000; });
            m_audioDj.StopSound(0);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, dsp.Free(id));
            lock (samples)
            {
                // The first four samples seen by the DSP must be 16000, 8000, -16000 and -8000.
                Assert.Equal(new short[] { 16000, 8000, -16000, -8000 }, samples.Take(4));
                Assert.All(userData, u => Assert.Equal(7, u));
            }
            // This keeps the delegate reachable past Free, so the function pointer stays valid for
            // every callback.
            GC.KeepAlive(callback);
        }

        [Fact]
        public void AVstIsLoadedItsSettingsAreKeptAndItIsUnloaded()
        {
            // Loads a plug-in from a two-byte file in the temp folder and checks programs, program
            // names and per-program parameters. After EffectFree the id no longer answers.
            VSTs vst = m_audioDj.VST;
            string path = Path.Combine(Path.GetTempPath(), "adj-tests-Reverb.dll");
            File.WriteAllBytes(path, new byte[] { 0x4D, 0x5A });
            m_audioDj.LoadSound(0, Wav.Write("vst", 1000));
            int id = vst.EffectLoad(0, path, true);
            Assert.NotEqual(0, id);
            // Info string 0 is expected to be the file name without its extension.
            Assert.Equal("adj-tests-Reverb", vst.GetInfoString(0, id, (enumVstInfo)0));
            short programs = vst.ProgramsGetCount(0, id);
            Assert.True(programs > 1);
            // The last program index, count minus 1, is selected and then read back.
            vst.ProgramSetCurrent(0, id, (short)(programs - 1));
            Assert.Equal(programs - 1, vst.ProgramGetCurrent(0, id));
            vst.ProgramNameSet(0, id, 1, "Hall");
            Assert.Equal("Hall", vst.ProgramNameGet(0, id, 1));
            Assert.True(vst.ProgramParamsGetCount(0, id, 1) > 2);
            // ProgramParamSetValue returns 0 on success.
            Assert.Equal(0, vst.ProgramParamSetValue(0, id, 1, 2, 0.75f));
            float value = 0;
            vst.ProgramParamGetValue(0, id, 1, 2, ref value);
            Assert.Equal(0.75f, value);
            // Parameter 2 of program 0 stays 0 after program 1's parameter 2 is changed, so
            // parameter values are kept per program.
            vst.ProgramParamGetValue(0, id, 0, 2, ref value);
            Assert.Equal(0f, value);

            Assert.Equal(enumErrorCodes.ERR_NOERROR, vst.EffectFree(id));
            // After the effect is freed, the same id makes ProgramsGetCount return a negative
            // code.
            Assert.True(vst.ProgramsGetCount(0, id) < 0);
        }

        [Fact]
        public void MissingPluginFilesAndWrongIdsOrIndexesAnswerAnError()
        {
            string missing = Path.Combine(Path.GetTempPath(), "adj-tests-missing.dll");
            m_audioDj.LoadSound(0, Wav.Write("vstbad", 1000));
            // A missing file returns id 0 and leaves a non-zero LastError. Custom DSPs answer a
            // missing library with 0 as well.
            Assert.Equal(0, m_audioDj.VST.EffectLoad(0, missing, true));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.LastError);
            Assert.Equal(0, m_audioDj.CustomDSP.ExternalLoad(0, missing));

            string path = Path.Combine(Path.GetTempPath(), "adj-tests-Delay.dll");
            File.WriteAllBytes(path, new byte[] { 0x4D, 0x5A });
            // A second plug-in is loaded so that bad indexes can be tried on a real id. Indexes
            // 999 return negative codes, and id+1 and DSP id 12345 are refused.
            int id = m_audioDj.VST.EffectLoad(0, path, false);
            float value = 0;
            Assert.True(m_audioDj.VST.ProgramParamGetValue(0, id, 0, 999, ref value) < 0);
            Assert.True(m_audioDj.VST.ProgramSetCurrent(0, id, 999) < 0);
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.VST.EffectFree(id + 1));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.CustomDSP.Enable(0, 12345, true, 0, 0));
        }

        [Fact]
        public void TempoAndEffectsNeedAValidPlayerAndALoadedSound()
        {
            // No sound is loaded yet, so setting the tempo fails. Player 5 is outside the one
            // player started in the constructor.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.Effects.PlaybackTempoSet(0, 10));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.Effects.EchoApply(5, 0, 50, 50, 30, 250, true, 0));
            m_audioDj.LoadSound(0, Wav.Write("slow", 1000));
            // With a sound loaded, a rate of -100 is still refused.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.Effects.PlaybackRateSet(0, -100));
        }

        [Fact]
        public void EqualizerBandsAreKeptByFrequencyAndSavedAndLoadedBack()
        {
            // Equalizer bands are identified by frequency, so a second band at 1000 Hz and a gain
            // change for 500 Hz, which has no band, are refused.
            EffectsMan fx = m_audioDj.Effects;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, fx.EqualizerBandAdd(0, 100, 12, 3));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, fx.EqualizerBandAdd(0, 1000, 12, -2));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, fx.EqualizerBandAdd(0, 1000, 6, 0));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, fx.EqualizerBandGainSet(0, 500, 1));
            float bandwidth = 6, gain = 5, frequency = 0;
            // ParamsSet takes bandwidth and gain by reference. Band 1000 becomes bandwidth 6, gain
            // 5, and the save below stores that state.
            fx.EqualizerBandParamsSet(0, 1000, ref bandwidth, ref gain);
            string path = Path.Combine(Path.GetTempPath(), "adj-tests-eq.txt");
            MemoryStream ms = new MemoryStream();
            Assert.Equal(enumErrorCodes.ERR_NOERROR, fx.EqualizerSaveToFile(0, path));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, fx.EqualizerSaveToMemoryStream(0, ms));

            // After removing the 100 Hz band one band is left. Loading preset 0 then gives 10
            // bands, which proves the loads below really replace the state.
            fx.EqualizerBandRemove(0, 100);
            int count = 0;
            fx.EqualizerBandCountGet(0, ref count);
            Assert.Equal(1, count);
            fx.EqualizerLoadPresets(0, 0);
            fx.EqualizerBandCountGet(0, ref count);
            Assert.Equal(10, count);

            // Both loaders run after a reset, and each must restore the two saved bands with the
            // 1000 Hz band at index 1.
            foreach (Func<enumErrorCodes> load in new Func<enumErrorCodes>[] { () => fx.EqualizerLoadFromFile(0, path), () => fx.EqualizerLoadFromMemoryStream(0, ms) })
            {
                fx.EqualizerReset(0);
                Assert.Equal(enumErrorCodes.ERR_NOERROR, load());
                fx.EqualizerBandCountGet(0, ref count);
                fx.EqualizerBandFrequencyGet(0, 1, ref frequency);
                fx.EqualizerBandParamsGet(0, 1000, ref bandwidth, ref gain);
                Assert.Equal((2, 1000f, 6f, 5f), (count, frequency, bandwidth, gain));
            }
        }
    }
}
