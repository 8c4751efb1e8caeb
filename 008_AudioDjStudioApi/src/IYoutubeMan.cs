/*
 * Declares an internal contract for Youtube search and download, so callers outside this assembly
 * cannot reach it through the interface type. There are three list searches (videos, channels and
 * one channel's videos), and each has its own count, item-info and thumbnail getters indexed by
 * item. Searching by a video ID exposes that video's streams by type and index. Those streams can
 * then be downloaded to a file or into a player, which hands back a download ID through ref for
 * VideoSearchByIDDownloadStop.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("D82DE48F-535F-4B55-9B83-C30CC281A903")]
    internal interface IYoutubeMan
    {
        /// <summary>
        /// Search methods take no result parameters. The results are read afterwards through the
        /// matching count and item getters.
        /// </summary>
        enumErrorCodes VideoListSearch(String strSearchString, Int32 nMaxPages);
        string VideoListSearchItemInfoGet(Int32 nIndexItem, enumYoutubeVideosSearchInfo nInfo);
        enumErrorCodes VideoListSearchItemsCountGet(ref Int32 nCount);
        string VideoListSearchItemThumbnailGet(Int32 nIndexItem);
        enumErrorCodes VideoSearchByID(String strVideoId);
        enumErrorCodes VideoSearchByIDDownloadStop(Int32 nDownloadUniqueId);
        enumErrorCodes VideoSearchByIDDownloadStreamToFile(enumYoutubeStreamType nType, Int32 nIndex, String strDestinationPath, String strDestinationFilename, ref Int32 nDownloadUniqueId);
        /// <summary>
        /// nPlayerIndex is Int32 here, unlike the Int16 player index used across the other
        /// interfaces.
        /// </summary>
        enumErrorCodes VideoSearchByIDDownloadStreamToPlayer(Int32 nPlayerIndex, enumMediaTypes nMediaType, enumYoutubeStreamType nType, Int32 nIndex, ref Int32 nDownloadUniqueId);
        string VideoSearchByIDInfoGet(enumYoutubeVideoSearchByIdInfo nInfo);
        string VideoSearchByIDThumbnailGet(enumYoutubeVideoSearchByIdInfo nThumbSize);
        enumErrorCodes VideoSearchByIDStreamCountGet(enumYoutubeStreamType nType, ref Int32 nCount);
        /// <summary>
        /// A stream is addressed by its enumYoutubeStreamType plus an Int32 index within the count
        /// that VideoSearchByIDStreamCountGet reports for that type.
        /// </summary>
        string VideoSearchByIDStreamInfoGet(enumYoutubeStreamType nType, Int32 nIndex, enumYoutubeStreamInfo nInfo);
        enumErrorCodes ChannelsListSearch(String strSearchString, Int32 nMaxPages);
        enumErrorCodes ChannelsListSearchItemsCountGet(ref Int32 nCount);
        string ChannelsListSearchItemInfoGet(Int32 nIndexItem, enumYoutubeChannelsSearchInfo nInfo);
        string ChannelsListSearchItemThumbnailGet(Int32 nIndexItem);
        enumErrorCodes ChannelVideoListSearch(String strChannelID, Int32 nMaxItems);
        enumErrorCodes ChannelVideoListSearchItemsCountGet(ref Int32 nCount);
        string ChannelVideoListSearchItemInfoGet(Int32 nIndexItem, enumYoutubeChannelItemsSearchInfo nInfo);
        string ChannelVideoListSearchItemThumbnailGet(Int32 nIndexItem);
        void WaitForThreadsCompletion(bool bNewValue);
    }
}
