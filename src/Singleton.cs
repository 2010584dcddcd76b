/*
 * Gives each class with a parameterless constructor one shared instance, created when the generic
 * type first initialises.
 */
using System;
public class Singleton<T> where T : class, new()

{

	private static T _Instance = Activator.CreateInstance<T>();

	public static T GetInstance()
	{
		if (_Instance == null)
		{
			_Instance = Activator.CreateInstance<T>();
		}

		return _Instance;
	}
}
