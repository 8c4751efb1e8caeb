/*
 * Controls per-player effects, the equalizer, pitch, rate, tempo, pre-amplification and sound
 * direction by forwarding each call to the m_djStudio object bound in Init. Most methods map the
 * public player index through m_djStudio.GetInternalPlayerIndex and narrow enum arguments to
 * short. They then cast the integer result to enumErrorCodes, store it in the shared
 * m_djStudio.m_errorLast and return it, so other code reading that field sees the latest status.
 * Some methods instead delegate to a same-named method on m_djStudio, passing the untranslated
 * index; for those, the result and any update of m_errorLast come from that method. Until Init
 * runs, m_djStudio is null and every method throws NullReferenceException.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients see only IEffectsMan members; the Guid and ProgId
    /// give the registered identity.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("102D7088-63DA-4C83-B853-9297B14BC0EC")]
    [ProgId("AudioDjStudioApi.EffectsMan.4")]
    public class EffectsMan: IEffectsMan
    {
        /// <summary>
        /// Set only by Init. Every method reads DJ, m_errorLast and the index mapping from this
        /// object, so state is shared with any other wrapper bound to the same instance.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// Empty so COM activation can construct the object; it is unusable until Init supplies
        /// m_djStudio.
        /// </summary>
        public EffectsMan()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        /// <summary>
        /// The pattern repeats for each effect: Apply, then IsApplied, then Reset. Apply forwards
        /// its float parameters and nPriority unchanged, with no range check in this wrapper.
        /// nAffectedChannel is narrowed to short before the call.
        /// </summary>
        public enumErrorCodes AutoWahApply(short nPlayerIndex, enumChannelMasks nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fRate, float fRange, float fFrequency, int nPriority)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AutoWahApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nAffectedChannel, fDryMix, fWetMix, fFeedback, fRate, fRange, fFrequency, nPriority);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// bApplied is passed by ref straight through, so the call writes the caller's variable
        /// directly. The wrapper does not reset it when the returned code is an error.
        /// </summary>
        public enumErrorCodes AutoWahIsApplied(short nPlayerIndex, ref bool bApplied)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AutoWahIsApplied(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bApplied);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes AutoWahReset(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AutoWahReset(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Unlike most Apply methods, no channel mask is taken; only the frequency, boost level and
        /// priority are forwarded.
        /// </summary>
        public enumErrorCodes BassBoostApply(short nPlayerIndex, int nFrequencyInHz, float fBoostLevelIndB, int nPriority)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.BassBoostApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nFrequencyInHz, fBoostLevelIndB, nPriority);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes BassBoostIsApplied(short nPlayerIndex, ref bool bApplied)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.BassBoostIsApplied(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bApplied);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes BassBoostReset(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.BassBoostReset(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// mapChans goes through as a raw pointer with nChannelsToMap as its count. Nothing here
        /// allocates, copies or frees it, so the caller must keep that memory valid for the call.
        /// </summary>
        public enumErrorCodes ChannelsRemapApply(short nPlayerIndex, System.IntPtr mapChans, short nChannelsToMap)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ChannelsRemapApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), mapChans, nChannelsToMap);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ChannelsRemapIsApplied(short nPlayerIndex, ref bool bApplied)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ChannelsRemapIsApplied(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bApplied);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ChannelsRemapReset(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ChannelsRemapReset(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ChorusApply(short nPlayerIndex, enumChannelMasks nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fMinSweep, float fMaxSweep, float fRate, int nPriority)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ChorusApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nAffectedChannel, fDryMix, fWetMix, fFeedback, fMinSweep, fMaxSweep, fRate, nPriority);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ChorusIsApplied(short nPlayerIndex, ref bool bApplied)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ChorusIsApplied(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bApplied);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ChorusReset(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ChorusReset(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes CompressorApply(short nPlayerIndex, enumChannelMasks nAffectedChannel, float fGain, float fThreshold, float fRatio, float fAttack, float fRelease, int nPriority)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.CompressorApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nAffectedChannel, fGain, fThreshold, fRatio, fAttack, fRelease, nPriority);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes CompressorIsApplied(short nPlayerIndex, ref bool bApplied)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.CompressorIsApplied(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bApplied);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes CompressorReset(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.CompressorReset(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Delegates to m_djStudio.DcOffsetRemovalEnable with the public index, while
        /// DcOffsetRemovalIsEnabled below translates the index itself and sets m_errorLast here.
        /// </summary>
        public enumErrorCodes DcOffsetRemovalEnable(short nPlayerIndex, bool bEnable)
        {
            return m_djStudio.DcOffsetRemovalEnable(nPlayerIndex, bEnable);
        }

        public enumErrorCodes DcOffsetRemovalIsEnabled(short nPlayerIndex, ref bool bEnabled)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DcOffsetRemovalIsEnabled(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bEnabled);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The effect is chosen by nEffect, narrowed to short, so one Apply/IsApplied/Reset trio
        /// covers every enumDirectXEffects value. The methods below read or write that effect's
        /// parameters.
        /// </summary>
        public enumErrorCodes DirectXEffectApply(short nPlayerIndex, enumDirectXEffects nEffect, int nPriority)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nEffect, nPriority);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectIsApplied(short nPlayerIndex, enumDirectXEffects nEffect, ref bool bApplied)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectIsApplied(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nEffect, ref bApplied);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Each ParamsGet method passes the caller's struct by ref, so the call fills its fields in
        /// place. One method exists per struct type, and the caller picks the one matching the
        /// effect.
        /// </summary>
        public enumErrorCodes DirectXEffectParamsGetChorus(short nPlayerIndex, ref JalteBex.EffectsChorus_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsGetChorus(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectParamsGetCompressor(short nPlayerIndex, ref JalteBex.EffectsCompressor_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsGetCompressor(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectParamsGetDistortion(short nPlayerIndex, ref JalteBex.EffectsDistortion_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsGetDistortion(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectParamsGetEcho(short nPlayerIndex, ref JalteBex.EffectsEcho_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsGetEcho(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectParamsGetFlanger(short nPlayerIndex, ref JalteBex.EffectsFlanger_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsGetFlanger(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectParamsGetGargle(short nPlayerIndex, ref JalteBex.EffectsGargle_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsGetGargle(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The reverb pair uses JalteBex.EffectsInteractive3DLevel2Reverb_DLL, the only struct
        /// whose name differs from its method suffix.
        /// </summary>
        public enumErrorCodes DirectXEffectParamsGetL2Reverb(short nPlayerIndex, ref JalteBex.EffectsInteractive3DLevel2Reverb_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsGetL2Reverb(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectParamsGetWavesReverb(short nPlayerIndex, ref JalteBex.EffectsWavesReverb_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsGetWavesReverb(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Each ParamsSet method takes fx by value and passes a ref to that local copy. Anything
        /// the call writes back into the struct is discarded rather than returned to the caller.
        /// </summary>
        public enumErrorCodes DirectXEffectParamsSetChorus(short nPlayerIndex, JalteBex.EffectsChorus_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsSetChorus(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectParamsSetCompressor(short nPlayerIndex, JalteBex.EffectsCompressor_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsSetCompressor(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectParamsSetDistortion(short nPlayerIndex, JalteBex.EffectsDistortion_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsSetDistortion(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectParamsSetEcho(short nPlayerIndex, JalteBex.EffectsEcho_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsSetEcho(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectParamsSetFlanger(short nPlayerIndex, JalteBex.EffectsFlanger_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsSetFlanger(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectParamsSetGargle(short nPlayerIndex, JalteBex.EffectsGargle_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsSetGargle(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectParamsSetL2Reverb(short nPlayerIndex, JalteBex.EffectsInteractive3DLevel2Reverb_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsSetL2Reverb(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DirectXEffectParamsSetWavesReverb(short nPlayerIndex, JalteBex.EffectsWavesReverb_DLL fx)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectParamsSetWavesReverb(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fx);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Reset, like IsApplied, needs nEffect to say which DirectX effect is meant.
        /// </summary>
        public enumErrorCodes DirectXEffectReset(short nPlayerIndex, enumDirectXEffects nEffect)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DirectXEffectReset(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nEffect);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DistortionApply(short nPlayerIndex, enumChannelMasks nAffectedChannel, float fDrive, float fDryMix, float fWetMix, float fFeedback, float fVolume, int nPriority)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DistortionApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nAffectedChannel, fDrive, fDryMix, fWetMix, fFeedback, fVolume, nPriority);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DistortionIsApplied(short nPlayerIndex, ref bool bApplied)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DistortionIsApplied(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bApplied);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DistortionReset(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DistortionReset(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EchoApply(short nPlayerIndex, enumChannelMasks nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fDelay, bool bStereo, int nPriority)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EchoApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nAffectedChannel, fDryMix, fWetMix, fFeedback, fDelay, bStereo, nPriority);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EchoIsApplied(short nPlayerIndex, ref bool bApplied)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EchoIsApplied(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bApplied);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EchoReset(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EchoReset(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// After a band is added, GainSet, ParamsGet, ParamsSet and Remove identify it by
        /// fFrequency rather than by position. EqualizerBandCountGet and EqualizerBandFrequencyGet
        /// let a caller list the frequencies by nIndex.
        /// </summary>
        public enumErrorCodes EqualizerBandAdd(short nPlayerIndex, float fFrequency, float fBandwidth, float fGain)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerBandAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fFrequency, fBandwidth, fGain);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EqualizerBandCountGet(short nPlayerIndex, ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerBandCountGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nCount);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EqualizerBandFrequencyGet(short nPlayerIndex, int nIndex, ref float fFrequency)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerBandFrequencyGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIndex, ref fFrequency);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// fGainDecibel is forwarded unchanged; the band is looked up by the frequency given.
        /// </summary>
        public enumErrorCodes EqualizerBandGainSet(short nPlayerIndex, float fFrequency, float fGainDecibel)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerBandGainSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fFrequency, fGainDecibel);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Both outputs are passed by ref, so the call writes the caller's fBandWidth and fGain
        /// directly.
        /// </summary>
        public enumErrorCodes EqualizerBandParamsGet(short nPlayerIndex, float fFrequency, ref float fBandWidth, ref float fGain)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerBandParamsGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fFrequency, ref fBandWidth, ref fGain);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Although declared ref, fBandwidth and fGain are forwarded by value. The call reads them,
        /// and the caller's variables come back with the values they had.
        /// </summary>
        public enumErrorCodes EqualizerBandParamsSet(short nPlayerIndex, float fFrequency, ref float fBandwidth, ref float fGain)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerBandParamsSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fFrequency, fBandwidth, fGain);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EqualizerBandRemove(short nPlayerIndex, float fFrequency)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerBandRemove(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fFrequency);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Enabling is separate from the band setup, so bands can be prepared before or after this
        /// call.
        /// </summary>
        public enumErrorCodes EqualizerEnable(short nPlayerIndex, bool bEnable)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerEnable(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bEnable);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EqualizerIsEnabled(short nPlayerIndex, ref bool bEnabled)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerIsEnabled(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bEnabled);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The path is replaced by whatever m_djStudio.CheckUnicodePathname returns before use. Its
        /// second argument is false here and true in EqualizerSaveToFile.
        /// </summary>
        public enumErrorCodes EqualizerLoadFromFile(short nPlayerIndex, string strPathname)
        {
            strPathname = m_djStudio.CheckUnicodePathname(strPathname, false);
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerLoadFromFile(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strPathname);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EqualizerLoadFromMemoryStream(short nPlayerIndex, MemoryStream ms)
        {
            // ToArray copies the whole stream regardless of its Position. The array and its length
            // are then passed together. A null ms throws NullReferenceException here, before
            // anything is forwarded and before m_errorLast changes.
            byte[] buffer = ms.ToArray();
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerLoadFromMemory(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), buffer, buffer.Length);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The preset enum is narrowed to short.
        /// </summary>
        public enumErrorCodes EqualizerLoadPresets(short nPlayerIndex, enumEqualizerPresets nPreset)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerLoadPresets(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nPreset);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Follows the same translate-store-return path as the other Reset methods.
        /// </summary>
        public enumErrorCodes EqualizerReset(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerReset(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EqualizerSaveToFile(short nPlayerIndex, string strPathname)
        {
            // Passes true as the second argument, unlike the load path, before the equalizer is
            // written to the file.
            strPathname = m_djStudio.CheckUnicodePathname(strPathname, true);
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerSaveToFile(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strPathname);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EqualizerSaveToMemoryStream(short nPlayerIndex, MemoryStream ms)
        {
            // The first call asks for the length, the second fills the buffer.
            int nLength = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerSaveToMemory(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), null, ref nLength);
            // If the size query fails, the method returns at once and leaves ms untouched.
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_djStudio.m_errorLast;
            // For example, if the first call sets nLength to 120, a 120-byte array is allocated
            // and handed to the second call. nLength stays a ref, so the second call can adjust
            // it.
            byte[] buffer = new byte[nLength];
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.EqualizerSaveToMemory(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), buffer, ref nLength);
            // Bytes are appended at the current position of ms only when the second call reports
            // ERR_NOERROR. A failed fill leaves ms unchanged but m_errorLast holds that failure.
            if (m_djStudio.m_errorLast == enumErrorCodes.ERR_NOERROR)
                ms.Write(buffer, 0, nLength);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Delegates with the public index; the result comes from m_djStudio.FilterApply.
        /// FilterIsApplied below translates the index and sets m_errorLast itself.
        /// </summary>
        public enumErrorCodes FilterApply(short nPlayerIndex, enumFilterNames nFilterName, enumFilterTypes nFilterType, float fFrequency1, float fFrequency2, float fGain, float fTransitionTime)
        {
            return m_djStudio.FilterApply(nPlayerIndex, nFilterName, nFilterType, fFrequency1, fFrequency2, fGain, fTransitionTime);
        }

        public enumErrorCodes FilterIsApplied(short nPlayerIndex, ref bool bApplied)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FilterIsApplied(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bApplied);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Reset is delegated the same way as Apply, so both go through m_djStudio rather than
        /// straight through DJ.
        /// </summary>
        public enumErrorCodes FilterReset(short nPlayerIndex)
        {
            return m_djStudio.FilterReset(nPlayerIndex);
        }

        /// <summary>
        /// The three int arguments go through unchanged to m_djStudio.FilterVocalRemoverApply; only
        /// IsApplied translates the index here.
        /// </summary>
        public enumErrorCodes FilterVocalRemoverApply(short nPlayerIndex, int nVoiceAttenuation, int nSoundGain, int nCutoffFrequency)
        {
            return m_djStudio.FilterVocalRemoverApply(nPlayerIndex, nVoiceAttenuation, nSoundGain, nCutoffFrequency);
        }

        public enumErrorCodes FilterVocalRemoverIsApplied(short nPlayerIndex, ref bool bApplied)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FilterVocalRemoverIsApplied(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bApplied);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FilterVocalRemoverReset(short nPlayerIndex)
        {
            return m_djStudio.FilterVocalRemoverReset(nPlayerIndex);
        }

        /// <summary>
        /// nReserved is narrowed from long to int. In the default unchecked context, a value
        /// outside the int range keeps only its low 32 bits; for example, 4294967297 arrives as 1.
        /// </summary>
        public enumErrorCodes FreeverbApply(short nPlayerIndex, enumChannelMasks nAffectedChannel, float fDryMix, float fWetMix, float fRoomSize, float fDamp, float fWidth, long nReserved, int nPriority)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FreeverbApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nAffectedChannel, fDryMix, fWetMix, fRoomSize, fDamp, fWidth, (int)nReserved, nPriority);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FreeverbIsApplied(short nPlayerIndex, ref bool bApplied)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FreeverbIsApplied(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bApplied);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FreeverbReset(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FreeverbReset(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The MPX methods follow the translate-store-return pattern. MPXInvertChannels and
        /// MPXSetVocalAttenuation pass their second argument unchanged.
        /// </summary>
        public enumErrorCodes MPXEnable(short nPlayerIndex, bool bEnable)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MPXEnable(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bEnable);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes MPXInvertChannels(short nPlayerIndex, bool bInvertChannels)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MPXInvertChannels(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bInvertChannels);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes MPXIsEnabled(short nPlayerIndex, ref bool bEnabled)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MPXIsEnabled(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bEnabled);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes MPXSetVocalAttenuation(short nPlayerIndex, short nAttenuation)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MPXSetVocalAttenuation(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nAttenuation);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Delegates to m_djStudio.NormalizationEnable with the public index and all three
        /// percentages unchanged.
        /// </summary>
        public enumErrorCodes NormalizationEnable(short nPlayerIndex, bool bEnable, float fTargetLevelPerc, float fBelowLevelPerc, float fAboveLevelPerc)
        {
            return m_djStudio.NormalizationEnable(nPlayerIndex, bEnable, fTargetLevelPerc, fBelowLevelPerc, fAboveLevelPerc);
        }

        /// <summary>
        /// Translates the index here, unlike NormalizationEnable above.
        /// </summary>
        public enumErrorCodes NormalizationIsEnabled(short nPlayerIndex, ref bool bEnabled)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.NormalizationIsEnabled(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bEnabled);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Same argument order and types as AutoWahApply, forwarded to the phaser call.
        /// </summary>
        public enumErrorCodes PhaserApply(short nPlayerIndex, enumChannelMasks nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fRate, float fRange, float fFrequency, int nPriority)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PhaserApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nAffectedChannel, fDryMix, fWetMix, fFeedback, fRate, fRange, fFrequency, nPriority);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PhaserIsApplied(short nPlayerIndex, ref bool bApplied)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PhaserIsApplied(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bApplied);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PhaserReset(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PhaserReset(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Pitch, rate and tempo each have a Get and Set pair. The Get methods write the caller's
        /// float through ref.
        /// </summary>
        public enumErrorCodes PlaybackPitchGet(short nPlayerIndex, ref float fPitch)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PlaybackPitchGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fPitch);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlaybackPitchSet(short nPlayerIndex, float fPitch)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PlaybackPitchSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fPitch);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlaybackRateGet(short nPlayerIndex, ref float fRatePerc)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PlaybackRateGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fRatePerc);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlaybackRateSet(short nPlayerIndex, float fRatePerc)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PlaybackRateSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fRatePerc);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Read-only here: no setter for the ratio exists in this class, so it changes only through
        /// the other playback calls.
        /// </summary>
        public enumErrorCodes PlaybackRateRatioGet(short nPlayerIndex, ref float fRatio)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PlaybackRateRatioGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fRatio);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlaybackTempoGet(short nPlayerIndex, ref float fTempoPerc)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PlaybackTempoGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fTempoPerc);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlaybackTempoSet(short nPlayerIndex, float fTempoPerc)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PlaybackTempoSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fTempoPerc);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The enable flag is separate from the gain values set below, which can be written whether
        /// or not it is enabled.
        /// </summary>
        public enumErrorCodes PreAmplifierEnable(short nPlayerIndex, bool bEnable)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PreAmplifierEnable(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bEnable);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PreAmplifierIsEnabled(short nPlayerIndex, ref bool bEnabled)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PreAmplifierIsEnabled(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bEnabled);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nScaleType says which volume scale fValue is expressed in, for both the speaker reads
        /// and writes. Both enums are narrowed to short.
        /// </summary>
        public enumErrorCodes PreAmplifierSpeakerValueGet(short nPlayerIndex, enumSpeakers nSpeaker, ref float fValue, enumVolumeScales nScaleType)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PreAmplifierSpeakerValueGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nSpeaker, ref fValue, (short)nScaleType);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PreAmplifierSpeakerValueSet(short nPlayerIndex, enumSpeakers nSpeaker, float fValue, enumVolumeScales nScaleType)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PreAmplifierSpeakerValueSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nSpeaker, fValue, (short)nScaleType);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Whole-player value without a speaker argument, using the same scale selector as the
        /// per-speaker pair.
        /// </summary>
        public enumErrorCodes PreAmplifierValueGet(short nPlayerIndex, ref float fValue, enumVolumeScales nScaleType)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PreAmplifierValueGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fValue, (short)nScaleType);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PreAmplifierValueSet(short nPlayerIndex, float fValue, enumVolumeScales nScaleType)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.PreAmplifierValueSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fValue, (short)nScaleType);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Enable and Set delegate to m_djStudio with the public index; only IsEnabled goes
        /// straight through DJ here.
        /// </summary>
        public enumErrorCodes SoundDirectionEnable(short nPlayerIndex, bool bEnable)
        {
            return m_djStudio.SoundDirectionEnable(nPlayerIndex, bEnable);
        }

        public enumErrorCodes SoundDirectionGet(short nPlayerIndex, ref enumSoundDirections nDirection)
        {
            // The value comes back as a return value, and m_errorLast is read afterwards to judge
            // it. nDirection is overwritten only on ERR_NOERROR; any other code leaves the
            // caller's value as it was.
            enumSoundDirections nValue = m_djStudio.SoundDirectionGet(nPlayerIndex);
            if (m_djStudio.m_errorLast == enumErrorCodes.ERR_NOERROR)
                nDirection = nValue;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Translates the index and stores the code here, unlike the other sound-direction methods.
        /// </summary>
        public enumErrorCodes SoundDirectionIsEnabled(short nPlayerIndex, ref bool bEnabled)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundDirectionIsEnabled(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bEnabled);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SoundDirectionSet(short nPlayerIndex, enumSoundDirections nDirection)
        {
            return m_djStudio.SoundDirectionSet(nPlayerIndex, nDirection);
        }

        /// <summary>
        /// Sets the peak directly through DJ with the translated index, separately from the
        /// percentages given to NormalizationEnable.
        /// </summary>
        public enumErrorCodes NormalizationPeakSet(short nPlayerIndex, float fPeak)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.NormalizationPeakSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fPeak);
            return m_djStudio.m_errorLast;
        }
    }
}
