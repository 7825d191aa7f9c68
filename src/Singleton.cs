/*
 * Lazily builds one instance of T per closed type by invoking its non-public parameterless
 * constructor through reflection, using double-checked locking. Instance reads the volatile field
 * without locking and only when it is null goes to LockAndGetInstance, which rechecks under the
 * lock before calling CreateInstance. Each closed Singleton<T> has its own field and lock.
 */
using System;
using System.Reflection;

namespace TALMEFEN.CsharpHelper
{
    public static class Singleton<T> where T : class
    {
        private static volatile T _instance;
        private static object _lock = new object();

        /// <summary>
        /// return T‘s singleton instance
        /// </summary>
        public static T Instance
        {
            get
            {
                if (Singleton<T>._instance == null)
                {
                    return Singleton<T>.LockAndGetInstance();
                }
                return Singleton<T>._instance;
            }
        }

        /// <summary>
        /// Lock
        /// </summary>
        /// <returns></returns>
        private static T LockAndGetInstance()
        {
            lock (_lock)
            {
                // Another thread may have created the instance while this one waited for the lock.
                if (Singleton<T>._instance == null)
                {
                    CreateInstance();
                }
            }
            return Singleton<T>._instance;
        }

        /// <summary>
        /// Reflect T's private constructor
        /// </summary>
        private static void CreateInstance()
        {
            ConstructorInfo constructor = null;
            try
            {
                constructor = typeof(T).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance,
                    null,
                    Type.EmptyTypes,
                    null);
            }
            catch (Exception ex)
            {
                throw new SingletonException(ex);
            }
            // An internal constructor is refused just like a missing one.
            if (constructor == null || constructor.IsAssembly)
            {
                throw new SingletonException(string.Format("A private or protected constructor is missing for '{0}'.", typeof(T).Name));
            }
            Singleton<T>._instance = constructor.Invoke(null) as T;
        }
    }
}
