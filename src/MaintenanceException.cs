/*
 * Exception whose text is held in errorMessage, not in the base Message.
 */
using UnityEngine;
using System;

public class MaintenanceException : System.Exception
{
	public string errorMessage;
	
	public MaintenanceException (string errorMessage)
	{
		this.errorMessage = errorMessage;
	}
}
