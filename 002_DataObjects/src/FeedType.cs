/*
 * Feed kinds numbered from 0, with PluginFeed as the default.
 */
namespace DataObjects
{
    public enum FeedType { PluginFeed, WebCastFeed, TVFeed}
}
