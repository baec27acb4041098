/*
 * Holds two strings as one composite key, hashed and compared on both.
 */
using System;

namespace sydaNia.MobileLib
{
    public class DoubleKeyItem : IEquatable<DoubleKeyItem>
    {

        private string m_Key_1;
        private string m_Key_2;
        public DoubleKeyItem(string key1, string key2)
        {
            m_Key_1 = key1;
            m_Key_2 = key2;
        }
        public override string ToString()
        {
            return string.Format("{0},{1}", m_Key_1, m_Key_2);
        }
        public string Key1
        {
            get { return m_Key_1; }
            set { m_Key_1 = value; }
        }
        public string Key2
        {
            get { return m_Key_2; }
            set { m_Key_2 = value; }
        }
        /// <summary>
        /// Null keys count as 0 and the two hashes are XORed, so ("a","b") and ("b","a") collide,
        /// and two equal keys give 0.
        /// </summary>
        public override int GetHashCode()
        {
            return (m_Key_1 == null ? 0 : m_Key_1.GetHashCode()) ^ (m_Key_2 == null ? 0 : m_Key_2.GetHashCode());
        }

        /// <summary>
        /// Reached only through IEquatable, for example by
        /// EqualityComparer&lt;DoubleKeyItem&gt;.Default, while object.Equals keeps reference
        /// equality.
        /// </summary>
        bool IEquatable<DoubleKeyItem>.Equals(DoubleKeyItem other)
        {
            return (m_Key_1 == other.m_Key_1) && (m_Key_2 == other.m_Key_2);
        }


    }
}
