/*
 * Turns mouse drags, read in OnGUI, into a direction stored in currentVector, and sets flags on
 * ImageControl and UISelectMusic. On the main screen the press point's GUI y picks the band: 140
 * to 440 drives ImageControl, 0 to 139 drives UISelectMusic. The setting screen checks only up and
 * down. Each sample compares the press point with the current point once enough drag time has
 * built up, then uses the current point as the new origin.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Dragscreen : MonoBehaviour
{

	[HideInInspector]
	 public float offsetTime = 0.5f;//滑动持续时间  
	[HideInInspector]
		public float SlidingDistance=1;
    Vector2 touchFirst = Vector2.zero;  
    Vector2 touchSecond = Vector2.zero;
	/// <summary>
	/// The last direction reported; a matching sample returns early so one swipe does not fire
	/// twice.
	/// </summary>
	slideVector currentVector;
	
	float timer;

	enum slideVector 
	{  
		nullVector,
		up,  
		down,  
		left,  
		right,  
		left1,
		right1,
		nullVector1,

	}  

	float timer2;
	void OnGUI()  
	{  
		// No braces, so only the next statement depends on this check; everything after runs for
		// every GUI event.
		if (Event.current.type == EventType.MouseDown) //MouseDown  

	
		touchFirst=Event.current.mousePosition;

		
        timer2 += Time.deltaTime;
		//第一个场景
		if (MianControl.IsMain==true) {


			// GUI y grows downward from the top of the screen.
			if (touchFirst.y>=140&&touchFirst.y<=440) {
				if (Event.current.type == EventType.MouseDrag) //MouseDrag  
				{

						
						
					touchSecond = Event.current.mousePosition;
					timer+=Time.deltaTime;		
					// Samples only after offsetTime (0.5 s by default) of drag time has built up.
					if(timer>offsetTime){
						touchSecond=Event.current.mousePosition;
						Vector2 fPos = touchFirst - touchSecond;
						float dx = fPos.x;
						float dy = fPos.y;	

						// fPos is start minus current, so with SlidingDistance 1 a 50 px move left
						// gives (50, 0): 1 < 50 and 0 > -51, so left.
						if (dy + SlidingDistance < dx && dy > -dx - SlidingDistance)
						{

						
							// Returning here also skips resetting timer and touchFirst.
							if (currentVector == slideVector.left)
							{

								return;
							}
							// GOtoRight is called only when ImageControl.IsRight is set, and
							// IsLeft is set first.
							if (ImageControl.IsRight == true)
							{
								ImageControl.IsLeft = true;
								ImageControl._instance.GOtoRight();
							}
							currentVector = slideVector.left;

					}
					else if (dy > dx + SlidingDistance && dy < (-dx - SlidingDistance))
					{

						if (currentVector == slideVector.right)
						{
							return;
						}


						if (ImageControl.IsLeft == true)
						{
							ImageControl.IsRight = true;
							ImageControl._instance.GOtoLeft();

						}
						currentVector = slideVector.right;
					}	else if (dy > dx + SlidingDistance && dy - SlidingDistance > (-dx))
						{

							if (currentVector == slideVector.up)
							{

								return;
							}
							currentVector = slideVector.up;
						}
						else if (dy + SlidingDistance < dx && dy < (-dx - SlidingDistance))
						{

							if (currentVector == slideVector.down)
							{

								return;
							}
							currentVector = slideVector.down;

						}


					timer =0;
					touchFirst=touchSecond;
				}

					
				}

				// Mouse up clears the direction, so a new swipe the same way is accepted.
				if (Event.current.type == EventType.MouseUp ) //MouseUp  
				{  
					currentVector=slideVector.nullVector;
				
				}  

			}else if (touchFirst.y>=0&&touchFirst.y<140) {
                
					// Same test as the upper band, but it only sets UISelectMusic's IsLeft or
					// IsRight flag.
					if (Event.current.type == EventType.MouseDrag) //MouseDrag  
					{
					
						
						
						touchSecond = Event.current.mousePosition;
						timer+=Time.deltaTime;		
						if(timer>offsetTime){
							touchSecond=Event.current.mousePosition;
							Vector2 fPos = touchFirst - touchSecond;
							float dx = fPos.x;
							float dy = fPos.y;	
							if (dy + SlidingDistance < dx && dy > -dx-SlidingDistance){


								if (currentVector == slideVector.left1)
								{

									return;
								}
								if (UISelectMusic.IsRight==true) {
									UISelectMusic.IsLeft=true;

								}
								currentVector = slideVector.left1;

							}else  if (dy > dx + SlidingDistance && dy < (-dx-SlidingDistance)){


								if (currentVector == slideVector.right1)
								{
									
									return;
								}


								if (UISelectMusic.IsLeft == true)
								{
									UISelectMusic.IsRight = true;
								

								}
								currentVector = slideVector.right1;		
							}


							timer =0;
							touchFirst=touchSecond;
							// The direction is cleared after every sample, so each sample in this
							// band is judged fresh.
							currentVector=slideVector.nullVector;

						}

					}
				}
			
		
	}

		//设置界面

		if (MianControl.IsSetting==true) {
			// The origin comes from the same press recorded above, whatever its y; the wait is
			// only 0.01 s.
			if (Event.current.type == EventType.MouseDrag) //MouseDrag  
			{

				
				
				touchSecond = Event.current.mousePosition;
				timer+=Time.deltaTime;		
				if(timer>0.01f){
					touchSecond=Event.current.mousePosition;
					Vector2 fPos = touchFirst - touchSecond;
					float dx = fPos.x;
					float dy = fPos.y;	
					if (dy > dx + SlidingDistance && dy - SlidingDistance > (-dx))
					{

						if (currentVector == slideVector.up)
						{

							return;
						}
						currentVector = slideVector.up;
					}
					else if (dy + SlidingDistance < dx && dy < (-dx - SlidingDistance))
					{

						if (currentVector == slideVector.down)
						{

							return;
						}
						currentVector = slideVector.down;
					}

					timer =0;
					touchFirst=touchSecond;
					currentVector=slideVector.nullVector;
				}

			}
        }	

	}
}
