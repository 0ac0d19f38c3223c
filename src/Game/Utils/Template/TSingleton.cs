/*
 * Gives each type T one lazily created instance, built with its parameterless constructor the
 * first time instance is read.
 */
namespace Game.Utils.Template
{
    public class TSingleton<T> where T : new()
    {
        private static readonly object lockObject = new object();
        private static T _instance;

        public static T instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (lockObject)
                    {
                        // Checked again under the lock so that two threads arriving together still
                        // create only one instance.
                        if (_instance == null)
                        {
                            _instance = new T();
                        }
                    }
                }

                return _instance;
            }
        }
    }
}
