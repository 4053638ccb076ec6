/*
 * Gives each subclass T one shared instance, reached through instance.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T> { 
   private static T m_Instance;

    public static T instance {
        get {
          // On first access it uses an existing scene object. If none exists, it creates a new
          // GameObject with T, and only that created one gets Init.
          if(m_Instance == null) {
               m_Instance = FindObjectOfType(typeof(T)) as T;
               if(m_Instance == null)
                   {
                      m_Instance = new GameObject("Singleton of " + typeof (T), typeof(T))
                                   .GetComponent<T>();
                m_Instance.Init();
            }
          }
          return m_Instance;
    }
  }

 void Awake() {
      // The first object to wake becomes the instance. Later duplicates are not registered.
      if (m_Instance == null)
         m_Instance = this as T;
 }

public virtual void Init() {}

void OnApplicationQuit() {
    m_Instance = null;
}
 }
