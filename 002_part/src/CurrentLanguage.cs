/*
 * Serializable enum of the six supported interface languages.
 */
using System;

[System.Serializable]
public enum CurrentLanguage{
	
	English,
	French,
	German,
	Italian,
	Russian,
	Spanish
}
