/*
 * Sync file kinds: a data file or a media file.
 */
namespace sydaNia.MobileLib
{
  public enum SyncFileTypes { DataFile, MediaFile }
}
