/*
 * Class-level attribute holding one command string, also visible on derived classes.
 */
using System;

[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public class CommandAttribute : Attribute {
	public CommandAttribute(string command) {
		Command = command;
	}

	public string Command { get; private set; }
}
