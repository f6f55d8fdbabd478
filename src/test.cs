/*
 * Plays a timed intro scene: both Animation components queue three crossfaded clips, two snow
 * particle systems start at 7 seconds, and two text transforms bounce into place at 15 and 17
 * seconds. A one-second counter also plays the snow at 65 unless holding W cancels it first.
 */
using UnityEngine;
using Holoville.HOTween;
public class test : MonoBehaviour {

	public  Animation  Mo;
	public  Animation  Ki;
	 
	public	Transform[]    Shadows;
	public  AnimationClip[]	MoAnim;
	public  AnimationClip[]	KiAnim;
	public 	int i;

	public ParticleSystem[] Snows;
	public Transform[] GameTexts;
	// Use this for initialization
	void Start () {
	    Mo.AddClip(MoAnim[0],"1");
		Mo.AddClip(MoAnim[1],"2");
		// CompleteOthers makes each crossfade wait for earlier clips to finish, so the clips play
		// 1, 2, 1 in order.
		Mo.CrossFadeQueued("1", 0.3F, QueueMode.CompleteOthers);
		Mo.CrossFadeQueued("2", 0.3F,QueueMode.CompleteOthers);
		Mo.CrossFadeQueued("1", 0.3F, QueueMode.CompleteOthers);

		Ki.AddClip(KiAnim[0],"11");
		Ki.AddClip(KiAnim[1],"21");

		Ki.CrossFadeQueued("11", 0.3F, QueueMode.CompleteOthers);
		Ki.CrossFadeQueued("21", 0.3F, QueueMode.CompleteOthers);
		Ki.CrossFadeQueued("11", 0.3F, QueueMode.CompleteOthers);

		InvokeRepeating("Count",1F,1F);
		Invoke("StartSnow",7F);
		Invoke("ShowText1",15f);
		Invoke("ShowText2",17f);
	}
	
	// Update is called once per frame
	void Update () {
		// Rewriting the rotation every frame keeps both shadows at a fixed world orientation.
		Shadows[0].rotation=Quaternion.Euler(118,-180,-1.5F);
		Shadows[1].rotation=Quaternion.Euler(118,-180,-1.5F);

		if(Input.GetKey(KeyCode.W))
		{
			CancelInvoke("Count");
		}
	}

	void Count()
	{
		i++;
		Debug.Log(i);
		if(i >=65)
		{
			CancelInvoke("Count");
			Snows[0].Play();
			Snows[1].Play();
		}
	}

	void StartSnow()
	{
		Snows[0].Play();
		Snows[1].Play();
	}

	void ShowText1()
	{
		// The false argument makes the target an absolute local position, not an offset.
		HOTween.To(GameTexts[0],0.5f, new TweenParms().Prop("localPosition", new Vector3(0,-0.675f,0),false).Ease(EaseType.EaseOutBounce));
	}

	void ShowText2()
	{
		HOTween.To(GameTexts[1],0.5f, new TweenParms().Prop("localPosition", new Vector3(0,-0.83f,0),false).Ease(EaseType.EaseOutBounce));
	}
}
