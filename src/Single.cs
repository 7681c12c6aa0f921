/*
 * Lazily creates one shared T with its parameterless constructor on the first read of Instance,
 * using a double-checked lock so that concurrent first reads build only one object.
 */
using UnityEngine;

public class Single<T> where T : class ,new ()   //声明 该类 三个约束条件
{
    private static T m_instance;
    private static readonly object m_lock = new object(); //用于线程锁定

    public static T Instance
    {
        get
        {
            if (m_instance == null)
            {
                lock (m_lock) //使代码锁定 保证线程安全
                {
                    if (m_instance == null)
                    {
                        m_instance = new T();
                    }
                }
            }
            return m_instance;
        }    
    }
}
