/*
 * Holds a password hash string in a private field behind a read-write property.
 */
using UnityEngine;

public class PasswordHash
{
	string bad;
	public string password_hash {get{return bad;}set{bad=value;}}
}
