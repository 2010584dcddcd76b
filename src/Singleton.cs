/*
 * Gives each class with a parameterless constructor one shared instance, created on first use in
 * the store that pellanix.Singleton keeps, so both spellings reach the same object.
 */
using System;
public class Singleton<T> where T : class, new()

{

	public static T instance { get { return GetInstance(); } }

	public static T GetInstance()
	{
		// One store for both spellings: the pellanix Singleton holds the instance.
		return pellanix.Singleton<T>.instance;
	}
}
