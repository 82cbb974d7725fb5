// Stand-in for Unity's Android Java bridge (AndroidJavaClass, AndroidJavaObject): there is no Android runtime here, so every call returns default (null).

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public T GetStatic<T> (string fieldName)
		{
			return default (T);
		}

		public T Call<T> (string methodName, params object[] args)
		{
			return default (T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className)
		{
		}
	}
}
