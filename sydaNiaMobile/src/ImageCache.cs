/*
 * Keeps up to 50 images in a static dictionary keyed by string and evicts them in bulk by least
 * recent use. Each entry stamps the tick count whenever its image is set or read. Get reads
 * through that getter, so lookups count as use. Add uses the stamps to keep the 25 most recent
 * entries and dispose the rest before inserting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace sydaNia.Mobile
{
    public static class ImageCache
    {
        /// <summary>
        /// Wraps one cached image with its key and the tick count of the last read or write of
        /// Image; Contains does not update that stamp.
        /// </summary>
        class CacheItem
        {
            public string Key { get; private set; }

            public uint LastAccess { get; private set; }

            Image m_image;
            public Image Image
            {
                get
                {
                    this.UpdateTickCount();
                    return m_image;
                }
                private set
                {
                    this.UpdateTickCount();
                    m_image = value;
                }
            }

            public CacheItem(string key, Image image)
            {
                this.Key = key;
                this.Image = image;
            }

            /// <summary>
            /// Disposes the image and drops the reference; Add calls this only for entries it has
            /// already taken out of the dictionary.
            /// </summary>
            public void Clear()
            {
                m_image.Dispose();
                m_image = null;
            }

            private void UpdateTickCount()
            {
                this.LastAccess = (uint)Environment.TickCount;
            }
        }

        private const int MAXCOUNT = 50;
        private const int SHRINKCOUNT = 25;

        static readonly Dictionary<string, CacheItem> m_list = new Dictionary<string, CacheItem>(100);

        public static void Add(string key, Image image)
        {
            // Shrinks once the count reaches MAXCOUNT: with 50 entries, the 25 most recently used
            // are re-added, the other 25 are disposed, and the new item makes 26.
            if (m_list.Count >= MAXCOUNT)
            {
                CacheItem[] items = new CacheItem[m_list.Count];
                m_list.Values.CopyTo(items, 0);
                m_list.Clear();

                // Sorts by LastAccess descending, so the newest stamps come first and survive.
                Array.Sort<CacheItem>(items, delegate(CacheItem a, CacheItem b)
                    {
                        return a.LastAccess > b.LastAccess ? -1 : (a.LastAccess < b.LastAccess ? 1 : 0);
                    });

                for (int i = 0; i < SHRINKCOUNT; ++i)
                    m_list.Add(items[i].Key, items[i]);

                for (int i = SHRINKCOUNT; i < items.Length; ++i)
                    items[i].Clear();
            }

            // Dictionary.Add throws ArgumentException for a key already present, so callers check
            // Contains or Remove first.
            m_list.Add(key, new CacheItem(key, image));
        }

        public static bool Contains(string key)
        {
            return m_list.ContainsKey(key);
        }

        public static Image Get(string key)
        {
            CacheItem item;
            if (m_list.TryGetValue(key, out item))
                return item.Image;
            return null;
        }

        public static void Remove(string key)
        {
            // Any exception from the dictionary, such as for a null key, is swallowed.
            try { m_list.Remove(key); } catch { }
        }
    }
}
