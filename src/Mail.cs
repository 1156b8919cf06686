/*
 * One mailbox message with its time. The animator is left out of JSON and is set separately
 * through SetAnimator.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

public class Mail
{
	public string text;
	public DateTime dateTime;

	[JsonIgnore]
	public Animator animator;

	public Mail(string text, DateTime dateTime)
	{
		this.text = text;
		this.dateTime = dateTime;
	}

	public void SetAnimator(Animator animator)
	{
		this.animator = animator;
	}
}
