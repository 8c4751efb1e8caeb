/*
 * Wraps the YouTube search and download calls on m_djStudio.DJ, passing m_djStudio.Handle with
 * each. Three list searches (video list, channels list and channel video list) share the same
 * YoutubeListSearch, ItemsCountGet, ItemInfoGetDotNet and ThumbnailGetDotNet calls. They are told
 * apart only by the enumYoutubeEvents value each passes, while the by-ID calls carry no such
 * selector. Methods returning enumErrorCodes store the cast result in m_djStudio.m_errorLast.
 * String methods let the call write into the shared szBuffer and return what m_djStudio.BufferText
 * makes of the call's result. Init must run before any member is used.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM reaches these members only
    /// through IYoutubeMan.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("1CEC0725-8E03-45CC-A245-E89B791C8A9B")]
    [ProgId("AudioDjStudioApi.YoutubeMan.4")]
    public class YoutubeMan : IYoutubeMan
    {
        private AudioDjStudioApiObj m_djStudio;

        public YoutubeMan()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        public enumErrorCodes VideoListSearch(String strSearchString, Int32 nMaxPages)
        {
            // YOUTUBE_EVENT_VIDEO_LIST_SEARCH_DONE selects the video list. The VideoListSearch
            // count, info and thumbnail methods pass the same value, so they all address this
            // list.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.YoutubeListSearch(m_djStudio.Handle, (short)enumYoutubeEvents.YOUTUBE_EVENT_VIDEO_LIST_SEARCH_DONE, strSearchString, nMaxPages);
            return m_djStudio.m_errorLast;
        }

        public string VideoListSearchItemInfoGet(Int32 nIndexItem, enumYoutubeVideosSearchInfo nInfo)
        {
            // The call writes into the shared szBuffer, capped at its Length. BufferText receives
            // only the call's return value, and what it produces is the string returned here.
            return m_djStudio.BufferText(m_djStudio.DJ.YoutubeListSearchItemInfoGetDotNet(m_djStudio.Handle, (short)enumYoutubeEvents.YOUTUBE_EVENT_VIDEO_LIST_SEARCH_DONE, nIndexItem, (short)nInfo, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        public enumErrorCodes VideoListSearchItemsCountGet(ref Int32 nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.YoutubeListSearchItemsCountGet(m_djStudio.Handle, (short)enumYoutubeEvents.YOUTUBE_EVENT_VIDEO_LIST_SEARCH_DONE, ref nCount);
            return m_djStudio.m_errorLast;
        }

        public string VideoListSearchItemThumbnailGet(Int32 nIndexItem)
        {
            return m_djStudio.BufferText(m_djStudio.DJ.YoutubeListSearchItemThumbnailGetDotNet(m_djStudio.Handle, (short)enumYoutubeEvents.YOUTUBE_EVENT_VIDEO_LIST_SEARCH_DONE, nIndexItem, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        public enumErrorCodes VideoSearchByID(String strVideoId)
        {
            // Takes no list selector; the by-ID info, stream and download methods below likewise
            // pass only Handle.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.YoutubeVideoSearchByID(m_djStudio.Handle, strVideoId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes VideoSearchByIDDownloadStop(Int32 nDownloadUniqueId)
        {
            // nDownloadUniqueId is the value the DownloadStream methods return through ref.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.YoutubeVideoSearchByIDDownloadStop(m_djStudio.Handle, nDownloadUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes VideoSearchByIDDownloadStreamToFile(enumYoutubeStreamType nType, Int32 nIndex, String strDestinationPath, String strDestinationFilename, ref Int32 nDownloadUniqueId)
        {
            // nType is the same stream type taken by VideoSearchByIDStreamCountGet and
            // VideoSearchByIDStreamInfoGet. The new download's id comes back through
            // nDownloadUniqueId for use with VideoSearchByIDDownloadStop.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.YoutubeVideoSearchByIDDownloadStreamToFile(m_djStudio.Handle, (short)nType, nIndex, strDestinationPath, strDestinationFilename, ref nDownloadUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes VideoSearchByIDDownloadStreamToPlayer(Int32 nPlayerIndex, enumMediaTypes nMediaType, enumYoutubeStreamType nType, Int32 nIndex, ref Int32 nDownloadUniqueId)
        {
            // The Int32 player index is cast to short before GetInternalPlayerIndex, so in
            // unchecked arithmetic 65537 would become 1.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.YoutubeVideoSearchByIDDownloadStreamToPlayer(m_djStudio.Handle, m_djStudio.GetInternalPlayerIndex((short)nPlayerIndex), (short)nMediaType, (short)nType, nIndex, ref nDownloadUniqueId);
            return m_djStudio.m_errorLast;
        }

        public string VideoSearchByIDInfoGet(enumYoutubeVideoSearchByIdInfo nInfo)
        {
            return m_djStudio.BufferText(m_djStudio.DJ.YoutubeVideoSearchByIDInfoGetDotNet(m_djStudio.Handle, (short)nInfo, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        public string VideoSearchByIDThumbnailGet(enumYoutubeVideoSearchByIdInfo nThumbSize)
        {
            return m_djStudio.BufferText(m_djStudio.DJ.YoutubeVideoSearchByIDThumbnailGetDotNet(m_djStudio.Handle, (short)nThumbSize, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        public enumErrorCodes VideoSearchByIDStreamCountGet(enumYoutubeStreamType nType, ref Int32 nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.YoutubeVideoSearchByIDStreamCountGet(m_djStudio.Handle, (short)nType, ref nCount);
            return m_djStudio.m_errorLast;
        }

        public string VideoSearchByIDStreamInfoGet(enumYoutubeStreamType nType, Int32 nIndex, enumYoutubeStreamInfo nInfo)
        {
            return m_djStudio.BufferText(m_djStudio.DJ.YoutubeVideoSearchByIDStreamInfoGetDotNet(m_djStudio.Handle, (short)nType, nIndex, (short)nInfo, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        public enumErrorCodes ChannelsListSearch(String strSearchString, Int32 nMaxPages)
        {
            // Same DJ call as VideoListSearch but with the channels-list event value; the channels
            // count, info and thumbnail methods repeat that value.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.YoutubeListSearch(m_djStudio.Handle, (short)enumYoutubeEvents.YOUTUBE_EVENT_CHANNELS_LIST_SEARCH_DONE, strSearchString, nMaxPages);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ChannelsListSearchItemsCountGet(ref Int32 nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.YoutubeListSearchItemsCountGet(m_djStudio.Handle, (short)enumYoutubeEvents.YOUTUBE_EVENT_CHANNELS_LIST_SEARCH_DONE, ref nCount);
            return m_djStudio.m_errorLast;
        }

        public string ChannelsListSearchItemInfoGet(Int32 nIndexItem, enumYoutubeChannelsSearchInfo nInfo)
        {
            return m_djStudio.BufferText(m_djStudio.DJ.YoutubeListSearchItemInfoGetDotNet(m_djStudio.Handle, (short)enumYoutubeEvents.YOUTUBE_EVENT_CHANNELS_LIST_SEARCH_DONE, nIndexItem, (short)nInfo, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        public string ChannelsListSearchItemThumbnailGet(Int32 nIndexItem)
        {
            return m_djStudio.BufferText(m_djStudio.DJ.YoutubeListSearchItemThumbnailGetDotNet(m_djStudio.Handle, (short)enumYoutubeEvents.YOUTUBE_EVENT_CHANNELS_LIST_SEARCH_DONE, nIndexItem, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        public enumErrorCodes ChannelVideoListSearch(String strChannelID, Int32 nMaxItems)
        {
            // Here the third argument is a channel id rather than search text, and nMaxItems fills
            // the position where the other searches pass nMaxPages.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.YoutubeListSearch(m_djStudio.Handle, (short)enumYoutubeEvents.YOUTUBE_EVENT_CHANNEL_VIDEO_LIST_SEARCH_DONE, strChannelID, nMaxItems);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ChannelVideoListSearchItemsCountGet(ref Int32 nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.YoutubeListSearchItemsCountGet(m_djStudio.Handle, (short)enumYoutubeEvents.YOUTUBE_EVENT_CHANNEL_VIDEO_LIST_SEARCH_DONE, ref nCount);
            return m_djStudio.m_errorLast;
        }

        public string ChannelVideoListSearchItemInfoGet(Int32 nIndexItem, enumYoutubeChannelItemsSearchInfo nInfo)
        {
            return m_djStudio.BufferText(m_djStudio.DJ.YoutubeListSearchItemInfoGetDotNet(m_djStudio.Handle, (short)enumYoutubeEvents.YOUTUBE_EVENT_CHANNEL_VIDEO_LIST_SEARCH_DONE, nIndexItem, (short)nInfo, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        public string ChannelVideoListSearchItemThumbnailGet(Int32 nIndexItem)
        {
            return m_djStudio.BufferText(m_djStudio.DJ.YoutubeListSearchItemThumbnailGetDotNet(m_djStudio.Handle, (short)enumYoutubeEvents.YOUTUBE_EVENT_CHANNEL_VIDEO_LIST_SEARCH_DONE, nIndexItem, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        public void WaitForThreadsCompletion(bool bNewValue)
        {
            // Only forwards bNewValue: nothing is returned and m_errorLast is not touched.
            m_djStudio.DJ.YoutubeWorksSync(bNewValue);
        }
    }
}
