// The start: plays Unity's part for the game. It shows the logos, then reads one command a line
// and prints the screen after each, until quit or the game quits.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host host = new Host();
		Console.Write(host.Start());
		string line;
		while (!Engine.m_bQuit && (line = Console.ReadLine()) != null)
			Console.Write(host.Command(line));
	}
}
