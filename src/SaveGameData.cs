/*
 * Holds saved state as a serializable map from string keys to arbitrary object values.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class SaveGameData
{
	public Dictionary<string, object> dictionary = new Dictionary<string, object>();
}
