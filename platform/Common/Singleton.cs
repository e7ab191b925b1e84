using System.Runtime.CompilerServices;

namespace IXRARIO.Platform.Common
{
    /// <summary>A holder that hands out one shared value.</summary>
    public abstract class Singleton<T>
    {
        protected abstract T GetInstance();

        public T Instance { get { return GetInstance(); } }
    }

    /// <summary>Keeps the one holder of THolder; TSingleton is the creating base.</summary>
    public abstract class InstanceHolder<TSingleton, THolder, T> : Singleton<T>
    {
        /// <summary>The holder made by the last CreateInstance; null before it.</summary>
        public static Singleton<T> Singleton { get; protected set; }

        /// <summary>Runs THolder's static constructor, where it registers its Initialize handler.</summary>
        protected static void PrepareHolder()
        {
            RuntimeHelpers.RunClassConstructor(typeof(THolder).TypeHandle);
        }
    }

    /// <summary>A singleton built by the handler its holder registers in Initialize.</summary>
    public abstract class Singleton<THolder, T> : InstanceHolder<Singleton<THolder, T>, THolder, T>
    {
        public delegate void InitializeHandler(ref Singleton<T> instance);

        protected static event InitializeHandler Initialize;

        /// <summary>Builds the holder through Initialize and keeps it.</summary>
        public static void CreateInstance()
        {
            PrepareHolder();
            Singleton<T> instance = null;
            Initialize?.Invoke(ref instance);
            Singleton = instance;
        }
    }

    /// <summary>A singleton whose holder is built from an argument.</summary>
    public abstract class Singleton<THolder, T, TParam> : InstanceHolder<Singleton<THolder, T, TParam>, THolder, T>
    {
        public delegate void InitializeHandler(ref Singleton<T> instance, TParam arg);

        protected static event InitializeHandler Initialize;

        /// <summary>Builds the holder from arg through Initialize and keeps it.</summary>
        public static void CreateInstance(TParam arg)
        {
            PrepareHolder();
            Singleton<T> instance = null;
            Initialize?.Invoke(ref instance, arg);
            Singleton = instance;
        }

        /// <summary>The value of the kept holder.</summary>
        public static new T Instance { get { return Singleton.Instance; } }
    }
}
