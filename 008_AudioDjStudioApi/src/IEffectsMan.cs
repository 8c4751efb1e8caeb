/*
 * Declares the per-player audio effects interface. Every member takes an Int16 player index and
 * returns enumErrorCodes. Most effects follow an Apply, IsApplied and Reset triple, where Apply
 * takes an enumChannelMasks channel selection and an nPriority. A few features use an Enable and
 * IsEnabled pair instead. The equalizer is managed band by band, and bands are addressed by
 * frequency rather than by position. Pitch, rate and tempo have Get and Set pairs, with states and
 * readings returned through ref parameters.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("BB481014-F9C5-45E9-9D3F-1F1FFF85D691")]
    public interface IEffectsMan
    {

        enumErrorCodes AutoWahApply(Int16 nPlayerIndex, enumChannelMasks nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fRate, float fRange, float fFrequency, int nPriority);
        enumErrorCodes AutoWahIsApplied(Int16 nPlayerIndex, ref bool bApplied);
        enumErrorCodes AutoWahReset(Int16 nPlayerIndex);

        enumErrorCodes BassBoostApply(Int16 nPlayerIndex, int nFrequencyInHz, float fBoostLevelIndB, int nPriority);
        enumErrorCodes BassBoostIsApplied(Int16 nPlayerIndex, ref bool bApplied);
        enumErrorCodes BassBoostReset(Int16 nPlayerIndex);

        /// <summary>
        /// The channel map arrives as a raw pointer, and nChannelsToMap tells the callee how many
        /// entries to read from it.
        /// </summary>
        enumErrorCodes ChannelsRemapApply(Int16 nPlayerIndex, System.IntPtr mapChans, Int16 nChannelsToMap);
        enumErrorCodes ChannelsRemapIsApplied(Int16 nPlayerIndex, ref bool bApplied);
        enumErrorCodes ChannelsRemapReset(Int16 nPlayerIndex);

        enumErrorCodes ChorusApply(Int16 nPlayerIndex, enumChannelMasks nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fMinSweep, float fMaxSweep, float fRate, int nPriority);
        enumErrorCodes ChorusIsApplied(Int16 nPlayerIndex, ref bool bApplied);
        enumErrorCodes ChorusReset(Int16 nPlayerIndex);

        enumErrorCodes CompressorApply(Int16 nPlayerIndex, enumChannelMasks nAffectedChannel, float fGain, float fThreshold, float fRatio, float fAttack, float fRelease, int nPriority);
        enumErrorCodes CompressorIsApplied(Int16 nPlayerIndex, ref bool bApplied);
        enumErrorCodes CompressorReset(Int16 nPlayerIndex);

        /// <summary>
        /// DC offset removal, MPX, normalization, the pre-amplifier and sound direction are
        /// switched with Enable flags and have no Reset member.
        /// </summary>
        enumErrorCodes DcOffsetRemovalEnable(Int16 nPlayerIndex, bool bEnable);
        enumErrorCodes DcOffsetRemovalIsEnabled(Int16 nPlayerIndex, ref bool bEnabled);

        /// <summary>
        /// A single pair of Apply and Reset members serves every DirectX effect, selected by
        /// enumDirectXEffects. The typed Params members below carry each effect's own settings.
        /// </summary>
        enumErrorCodes DirectXEffectApply(Int16 nPlayerIndex, enumDirectXEffects nEffect, int nPriority);
        enumErrorCodes DirectXEffectIsApplied(Int16 nPlayerIndex, enumDirectXEffects nEffect, ref bool bApplied);
        /// <summary>
        /// The parameter getters fill a JalteBex struct by ref, while the matching setters below
        /// take the struct by value.
        /// </summary>
        enumErrorCodes DirectXEffectParamsGetChorus(Int16 nPlayerIndex, ref JalteBex.EffectsChorus_DLL fx);
        enumErrorCodes DirectXEffectParamsGetCompressor(Int16 nPlayerIndex, ref JalteBex.EffectsCompressor_DLL fx);
        enumErrorCodes DirectXEffectParamsGetDistortion(Int16 nPlayerIndex, ref JalteBex.EffectsDistortion_DLL fx);
        enumErrorCodes DirectXEffectParamsGetEcho(Int16 nPlayerIndex, ref JalteBex.EffectsEcho_DLL fx);
        enumErrorCodes DirectXEffectParamsGetFlanger(Int16 nPlayerIndex, ref JalteBex.EffectsFlanger_DLL fx);
        enumErrorCodes DirectXEffectParamsGetGargle(Int16 nPlayerIndex, ref JalteBex.EffectsGargle_DLL fx);
        enumErrorCodes DirectXEffectParamsGetL2Reverb(Int16 nPlayerIndex, ref JalteBex.EffectsInteractive3DLevel2Reverb_DLL fx);
        enumErrorCodes DirectXEffectParamsGetWavesReverb(Int16 nPlayerIndex, ref JalteBex.EffectsWavesReverb_DLL fx);
        enumErrorCodes DirectXEffectParamsSetChorus(Int16 nPlayerIndex, JalteBex.EffectsChorus_DLL fx);
        enumErrorCodes DirectXEffectParamsSetCompressor(Int16 nPlayerIndex, JalteBex.EffectsCompressor_DLL fx);
        enumErrorCodes DirectXEffectParamsSetDistortion(Int16 nPlayerIndex, JalteBex.EffectsDistortion_DLL fx);
        enumErrorCodes DirectXEffectParamsSetEcho(Int16 nPlayerIndex, JalteBex.EffectsEcho_DLL fx);
        enumErrorCodes DirectXEffectParamsSetFlanger(Int16 nPlayerIndex, JalteBex.EffectsFlanger_DLL fx);
        enumErrorCodes DirectXEffectParamsSetGargle(Int16 nPlayerIndex, JalteBex.EffectsGargle_DLL fx);
        enumErrorCodes DirectXEffectParamsSetL2Reverb(Int16 nPlayerIndex, JalteBex.EffectsInteractive3DLevel2Reverb_DLL fx);
        enumErrorCodes DirectXEffectParamsSetWavesReverb(Int16 nPlayerIndex, JalteBex.EffectsWavesReverb_DLL fx);
        enumErrorCodes DirectXEffectReset(Int16 nPlayerIndex, enumDirectXEffects nEffect);

        enumErrorCodes DistortionApply(Int16 nPlayerIndex, enumChannelMasks nAffectedChannel, float fDrive, float fDryMix, float fWetMix, float fFeedback, float fVolume, int nPriority);
        enumErrorCodes DistortionIsApplied(Int16 nPlayerIndex, ref bool bApplied);
        enumErrorCodes DistortionReset(Int16 nPlayerIndex);

        enumErrorCodes EchoApply(Int16 nPlayerIndex, enumChannelMasks nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fDelay, bool bStereo, int nPriority);
        enumErrorCodes EchoIsApplied(Int16 nPlayerIndex, ref bool bApplied);
        enumErrorCodes EchoReset(Int16 nPlayerIndex);

        /// <summary>
        /// A band is identified by its centre frequency: EqualizerBandGainSet, ParamsGet, ParamsSet
        /// and BandRemove all look a band up by fFrequency.
        /// </summary>
        enumErrorCodes EqualizerBandAdd(Int16 nPlayerIndex, float fFrequency, float fBandwidth, float fGain);

        /// <summary>
        /// To walk every band, first get the count, then the frequency at each index from 0 to
        /// count minus 1, then pass that frequency to EqualizerBandParamsGet. For example, a count
        /// of 3 yields indexes 0, 1 and 2.
        /// </summary>
        enumErrorCodes EqualizerBandCountGet(Int16 nPlayerIndex, ref int nCount);

        enumErrorCodes EqualizerBandFrequencyGet(Int16 nPlayerIndex, int nIndex, ref float fFrequency);

        enumErrorCodes EqualizerBandGainSet(Int16 nPlayerIndex, float fFrequency, float fGainDecibel);

        enumErrorCodes EqualizerBandParamsGet(Int16 nPlayerIndex, float fFrequency, ref float fBandWidth, ref float fGain);

        /// <summary>
        /// Although this is a setter, bandwidth and gain are passed by ref, so callers must supply
        /// variables rather than literals.
        /// </summary>
        enumErrorCodes EqualizerBandParamsSet(Int16 nPlayerIndex, float fFrequency, ref float fBandwidth, ref float fGain);

        enumErrorCodes EqualizerBandRemove(Int16 nPlayerIndex, float fFrequency);

        enumErrorCodes EqualizerEnable(Int16 nPlayerIndex, bool bEnable);
        enumErrorCodes EqualizerIsEnabled(Int16 nPlayerIndex, ref bool bEnabled);

        enumErrorCodes EqualizerLoadFromFile(Int16 nPlayerIndex, string strPathname);

        /// <summary>
        /// Equalizer settings can be loaded from and saved to a caller-owned MemoryStream as well
        /// as a file path.
        /// </summary>
        enumErrorCodes EqualizerLoadFromMemoryStream(Int16 nPlayerIndex, MemoryStream ms);

        enumErrorCodes EqualizerLoadPresets(Int16 nPlayerIndex, enumEqualizerPresets nPreset);

        enumErrorCodes EqualizerReset(Int16 nPlayerIndex);

        enumErrorCodes EqualizerSaveToFile(Int16 nPlayerIndex, string strPathname);

        enumErrorCodes EqualizerSaveToMemoryStream(Int16 nPlayerIndex, MemoryStream ms);

        /// <summary>
        /// FilterApply takes no channel mask or priority, unlike the Apply methods of the other
        /// effects.
        /// </summary>
        enumErrorCodes FilterApply(Int16 nPlayerIndex, enumFilterNames nFilterName, enumFilterTypes nFilterType, float fFrequency1, float fFrequency2, float fGain, float fTransitionTime);

        enumErrorCodes FilterIsApplied(Int16 nPlayerIndex, ref bool bApplied);
        enumErrorCodes FilterReset(Int16 nPlayerIndex);

        enumErrorCodes FilterVocalRemoverApply(Int16 nPlayerIndex, int nVoiceAttenuation, int nSoundGain, int nCutoffFrequency);
        enumErrorCodes FilterVocalRemoverIsApplied(Int16 nPlayerIndex, ref bool bApplied);
        enumErrorCodes FilterVocalRemoverReset(Int16 nPlayerIndex);

        /// <summary>
        /// The DSP-style Apply methods put nPriority last.
        /// </summary>
        enumErrorCodes FreeverbApply(Int16 nPlayerIndex, enumChannelMasks nAffectedChannel, float fDryMix, float fWetMix, float fRoomSize, float fDamp, float fWidth, long nReserved, int nPriority);
        enumErrorCodes FreeverbIsApplied(Int16 nPlayerIndex, ref bool bApplied);
        enumErrorCodes FreeverbReset(Int16 nPlayerIndex);

        enumErrorCodes MPXEnable(Int16 nPlayerIndex, bool bEnable);
        enumErrorCodes MPXInvertChannels(Int16 nPlayerIndex, bool bInvertChannels);
        enumErrorCodes MPXIsEnabled(Int16 nPlayerIndex, ref bool bEnabled);
        enumErrorCodes MPXSetVocalAttenuation(Int16 nPlayerIndex, Int16 nAttenuation);

        enumErrorCodes NormalizationEnable(Int16 nPlayerIndex, bool bEnable, float fTargetLevelPerc, float fBelowLevelPerc, float fAboveLevelPerc);
        enumErrorCodes NormalizationIsEnabled(Int16 nPlayerIndex, ref bool bEnabled);

        enumErrorCodes PhaserApply(Int16 nPlayerIndex, enumChannelMasks nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fRate, float fRange, float fFrequency, int nPriority);
        enumErrorCodes PhaserIsApplied(Int16 nPlayerIndex, ref bool bApplied);
        enumErrorCodes PhaserReset(Int16 nPlayerIndex);

        enumErrorCodes PlaybackPitchGet(Int16 nPlayerIndex, ref float fPitch);
        enumErrorCodes PlaybackPitchSet(Int16 nPlayerIndex, float fPitch);
        enumErrorCodes PlaybackRateGet(Int16 nPlayerIndex, ref float fRatePerc);
        enumErrorCodes PlaybackRateSet(Int16 nPlayerIndex, float fRatePerc);
        /// <summary>
        /// The rate ratio can only be read; there is no matching setter.
        /// </summary>
        enumErrorCodes PlaybackRateRatioGet(Int16 nPlayerIndex, ref float fRatio);
        enumErrorCodes PlaybackTempoGet(Int16 nPlayerIndex, ref float fTempoPerc);
        enumErrorCodes PlaybackTempoSet(Int16 nPlayerIndex, float fTempoPerc);

        enumErrorCodes PreAmplifierEnable(Int16 nPlayerIndex, bool bEnable);
        enumErrorCodes PreAmplifierIsEnabled(Int16 nPlayerIndex, ref bool bEnabled);

        /// <summary>
        /// The pre-amplifier members take the scale type as their last parameter, so one value can
        /// be read or written in whichever scale enumVolumeScales selects.
        /// </summary>
        enumErrorCodes PreAmplifierSpeakerValueGet(Int16 nPlayerIndex, enumSpeakers nSpeaker, ref float fValue, enumVolumeScales nScaleType);
        enumErrorCodes PreAmplifierSpeakerValueSet(Int16 nPlayerIndex, enumSpeakers nSpeaker, float fValue, enumVolumeScales nScaleType);

        enumErrorCodes PreAmplifierValueGet(Int16 nPlayerIndex, ref float fValue, enumVolumeScales nScaleType);
        enumErrorCodes PreAmplifierValueSet(Int16 nPlayerIndex, float fValue, enumVolumeScales nScaleType);

        enumErrorCodes SoundDirectionEnable(Int16 nPlayerIndex, bool bEnable);
        enumErrorCodes SoundDirectionGet(Int16 nPlayerIndex, ref enumSoundDirections nDirection);
        enumErrorCodes SoundDirectionIsEnabled(Int16 nPlayerIndex, ref bool bEnabled);
        enumErrorCodes SoundDirectionSet(Int16 nPlayerIndex, enumSoundDirections nDirection);
        /// <summary>
        /// The peak is set by a separate call, apart from the three percentages given to
        /// NormalizationEnable.
        /// </summary>
        enumErrorCodes NormalizationPeakSet(Int16 nPlayerIndex, float fPeak);
    }
}
