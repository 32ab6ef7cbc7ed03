/*
 * Lazily creates one shared T per type argument. GetInstance uses a double-checked lock: the outer
 * null test skips locking once a value is set, and the inner test stops two threads from both
 * constructing one.
 */
using UnityEngine;

namespace SingleInstance
{
    /// <summary>
    /// 使用时使用SingleInstance<T>.Instance
    /// </summary>
    public class SingleInstance<T> where T : new()
    {
        #region 私有化实现
        public static T m_instance;

        public static T GetInstance()
        {
            // For a value type T this test is never true, so the stored value, initially default,
            // is returned.
            if (null == m_instance)
            {
                lock (locked)
                {
                    if (null == m_instance)
                    {
                        m_instance = default(T) != null ? default(T) : new T();
                    }
                }
            }
            return m_instance;
        }
        #endregion
        private static UnityEngine.Object locked = new UnityEngine.Object();

        public static T Instance
        {
            get => GetInstance();
            set
            {
                m_instance = value;
            }
        }

    }
}
