// Stand-in for the ad plugin's banner, which can't be had here: menu's SendMessage("HideBanner") reaches it.
using System;
using UnityEngine;

public class Banner : MonoBehaviour
{
	void HideBanner() => Console.WriteLine("banner hidden");
}
