// Stand-ins for Unity's UI, event system and Unity Ads: the members the game calls, keeping state;
// the ad is never shown, only printed.
using System;

namespace UnityEngine.UI
{
	public class ScrollRect : MonoBehaviour
	{
		public float horizontalNormalizedPosition;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get { return FindObjectOfType<EventSystem>(); } }

		public GameObject currentSelectedGameObject { get; private set; }

		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>An ad stand-in: always ready, and Show only prints.</summary>
	public static class Advertisement
	{
		public static bool IsReady() { return true; }
		public static void Show() { Console.WriteLine("ad: Unity ad"); }
	}
}
