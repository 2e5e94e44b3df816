/*
 * Draws the scrollable information screen inside a GUI scroll view: a tall texture, Play and Main
 * buttons near its bottom, and a sample score that counts up on its own. Update moves the scroll
 * position from one-finger drags. The info position manager reads the public scrollPosition every
 * frame to move sprites along with the content. Both buttons record Info_scene as the previous
 * scene before loading.
 */
using UnityEngine;

public class GUIInfo_script : MonoBehaviour
{
	public GUISkin skin1;
	public Texture2D myTexture;
	public int score;
	public int count;
	public int rand;
	public Vector2 scrollPosition = Vector2.zero;
    public float inertiaDuration = 0.75F;
    private float scrollVelocity = 0.0f;
    private float timeTouchPhaseEnded;

	void Start () 
	{
		//This is for recording page views to a Google Analytics account
		if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("Information");
		}
		guiTexture.texture = myTexture;
	}
	
	void OnGUI () 
	{
		if (skin1.customStyles[1].fontSize != Screen.height / 24)
		{
			skin1.customStyles[1].fontSize = Screen.height / 24;
		}
		
		GUI.skin = skin1;
		// The view is 1.1 screens wide and the content 1 screen wide and 2.5 screens tall, so only
		// vertical scrolling has any range.
		scrollPosition = GUI.BeginScrollView (new Rect (0, 0, Screen.width*1.1F, Screen.height), scrollPosition, new Rect (0, 0, Screen.width, Screen.height*2.5F));
		
		GUI.DrawTexture(new Rect(Screen.width*0.01F, Screen.height*0.01F, Screen.width*0.97F, Screen.height*2.47F), myTexture, ScaleMode.StretchToFill, true);

		
		Rect playRect = new Rect();
		// x works out to 0 and y to about 1.94 screen heights, so Play fills the left half of the
		// content's bottom; Main uses the same y with x at half the screen width.
		playRect.x = ((Screen.width*0.5F)/2) - Screen.width/4;
		playRect.y = ((Screen.height*0.825F)/2) + (Screen.height*1.53F);
		playRect.width = Screen.width*0.5F;
		playRect.height = Screen.height*0.175F; 
		if (GUI.Button(playRect, "Play", skin1.customStyles[1])) 
			{
			Global_script Global = GameObject.Find("Global_object").GetComponent<Global_script>();
            Global.previousScene = "Info_scene";
			Application.LoadLevel("Game_scene");
			}
		
		Rect mainRect = new Rect();
		mainRect.x = ((Screen.width*0.5F)/2) + Screen.width/4;
		mainRect.y = ((Screen.height*0.825F)/2) + (Screen.height*1.53F);
		mainRect.width = Screen.width*0.5F;
		mainRect.height = Screen.height*0.175F; 
		if (GUI.Button(mainRect, "Main", skin1.customStyles[1])) 
		{
			Global_script Global = GameObject.Find("Global_object").GetComponent<Global_script>();
            Global.previousScene = "Info_scene";
			Application.LoadLevel("Main_scene");
		}
		
		
		// The font grows with the sample score but levels off: at 40, 50*atan(0.4)+20 gives about
		// 39.
		skin1.customStyles[0].fontSize = (int)(50 * Mathf.Atan(score/100F) + 20);
		
		GUI.Label(new Rect(Screen.width/1.83F, Screen.height*1.13F, Screen.width/1.8F, Screen.height/1.1F), score.ToString("F0"), skin1.customStyles[0]);
		
		// count and rand advance on each OnGUI call, which Unity can make several times a frame.
		// rand is drawn again on every call, so the score steps after a varying 20 to 89 calls.
		count++;
		rand = Random.Range(-30,40);
		if (count >= 50 + rand)
		{
			count = 0;
			score++;
		}
		// The sample score wraps from 41 back to 0.
		if (score == 41)
			score = 0;
        GUI.EndScrollView (); 
	}
	
	void Update ()
	{
		
		if (Input.touchCount == 1) // if one finger is touching the screen, scroll it
        {
            var touch = Input.GetTouch(0);
			
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
            {
				// A negative vertical delta while the scroll is at 0 leaves the position as it is;
				// any other delta moves it by five times the finger's motion.
				if (touch.deltaPosition.y < 0 && scrollPosition.y == 0)
				{
					scrollPosition.y = scrollPosition.y;
				}
				else
					scrollPosition.y += 5 * touch.deltaPosition.y;
            }
        }
        else if (scrollVelocity != 0.0f)
        {
            // t counts time since the touch ended in units of inertiaDuration, and the speed eases
            // linearly from scrollVelocity toward zero.
            float t = (Time.time - timeTouchPhaseEnded) / inertiaDuration;
            float frameVelocity = Mathf.Lerp(scrollVelocity, 0, t);
            scrollPosition.y += frameVelocity * Time.deltaTime;
            
            if (t >= inertiaDuration)
                scrollVelocity = 0.0f;
			return;
        }
		
	}
}
