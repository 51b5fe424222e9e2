/*
 * Holds game-wide state in one lazily created instance. Because it is a plain class rather than a
 * component, it outlives scene loads, and Drag3 reads and writes its pending flags.
 */
using UnityEngine;

public class GameManager 
{
	
	private static GameManager instance;
	public int selection;
	public string crayon_color;
	public string lipstick;
	public string eyemakeup;
	public string blushon;
	public int lipstick_flag;
	public int blushon_flag;
	public int eyemakeup_flag;
    public int blushon_pending = 0;
    public int eyeshade_pending = 0;

	private GameManager()
	{
	}
	
	public static GameManager Instance 
	{
		get 
		{
			
			if(instance == null)
			{
				instance = new GameManager();

			}
			return instance;
		}
	}
}
