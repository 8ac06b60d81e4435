using UnityEngine;
using System.Xml.Serialization;

namespace ca.NorsaVik.CoverFlow
{
	/// <summary>
	/// Singleton class. For simple use create a script that inherits this class with the object you wnat to be instanciated in the T Class:
	/// 
	/// //This is all you need to do. You can now use MyClass.Instance to get an instance of your class
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		protected static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					// The lookup runs only while no instance is cached. If none is found, it logs
					// an error, returns null and searches again next time.
					instance = (T)FindObjectOfType(typeof(T));

					if (instance == null)
					{
						Debug.LogError("An instance of " + typeof(T) +
                          " is needed in the scene, but there is none.");

					}
				}

				return instance;
			}
		}
	}
}
