/*
 * Runs a seven-phase boss fight. Update dispatches on skill to a per-phase pattern method.
 * OnTriggerStay2D counts player hits down, and when hp reaches zero it advances skill, clears
 * enemies and uses Invoke to schedule the next phase's setting method two seconds later. The
 * pattern methods share the loopTime, loopShot, speed and angle scratch arrays, which every
 * transition zeroes, and the moveToX/moveToY target, which moveAction eases the parent object
 * toward every frame. Bullets come from objPool and get their motion from added forwardMove,
 * SinMove or BounceMove_Wall components, and after the last phase the boss retreats and Dead ends
 * the fight.
 */
using UnityEngine;

public class S5BossFunction : MonoBehaviour
{
	/// <summary>
	/// Both hp values are overwritten by setBossHp when each phase's setting method runs.
	/// </summary>
	public int bossMaxHp=1000;
	public int bossHp=1000;
	/// <summary>
	/// Must match the length of skillStar: the defeated phase's star is found at index
	/// skillAmount-skill.
	/// </summary>
	private int skillAmount=7;
	private GameObject[] skillStar=new GameObject[7];
    public GameObject Tachie;
	public GameObject BlackBG;
	public UnityEngine.UI.Image Hpbar;
	/// <summary>
	/// Phase index: 0 sets up the fight, 1 to 7 are attack phases run from Update, and 8 is the
	/// retreat after the last defeat.
	/// </summary>
	public int skill;
	public GameObject skillStarPic;
	public GameObject lightStick;
	public GameObject triangleLight;
	public GameObject noteBullet_red;
	public GameObject noteBullet_green;
	public GameObject noteBullet_blue;
	public GameObject skill02Shoter;
	public GameObject skill04Shoter;
	public GameObject skill05Shoter;
	public GameObject skill06Shoter;
	public GameObject skill07Shoter;
	public UnityEngine.UI.Text timeText;
	private GameObject playerTarget;
	private GameObject parent;
	private GameObject clone;
	private Vector3 targetPos;
	/// <summary>
	/// Seconds of casting left. While it is above zero, the animator's attack flag stays on and
	/// moveAction keeps the back and forward flags off.
	/// </summary>
	public float spelling;
	private float fightingTime;
	/// <summary>
	/// Set to 0.1 on each hit and decayed in Update; the Hurts/NoHurts flash repeats while it is
	/// above zero.
	/// </summary>
	private float hurtTime;
	/// <summary>
	/// Target point for moveAction. It is set by randomMove, the setting methods and each phase
	/// transition.
	/// </summary>
	private float moveToX=2f;
	private float moveToY;
	private float moveLoopTime;
	private Vector4 color_Dark=new Vector4(1f,1f,1f,1f);
	/// <summary>
	/// Per-phase scratch timers, counters, speeds and angles, zeroed at every phase change so each
	/// pattern starts fresh.
	/// </summary>
	private float[] loopTime=new float[3];
	private int[] loopShot=new int[3];
	private float[] speed=new float[3];
	private float[] angle=new float[3];
	
	// Use this for initialization
	void Start () 
	{
		Hpbar.enabled=false;
		
			playerTarget=GameObject.Find("MolaPlayer");
			// parent is the object that is actually moved and that several patterns fire from, so
			// this component must sit under a parent transform.
			parent=transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameFunction.Instance.gameStatus==GameFunction.GameStatus.isPlaying)
		{
			// Phase logic and the hp bar only run while the stage flags the fight; the spelling
			// countdown and movement below run whenever play is on.
			if(Stage5Function.Instance.bossFighting)
			{
				fightingTime+=Time.deltaTime;
				
				// Decays by frame time and is clamped to 0..1, so it reaches zero about 0.1 s
				// after the last hit.
				hurtTime=Mathf.Clamp01(hurtTime-Time.deltaTime);
			
				switch(skill)//切換技能狀態
				{
					// Setup frame: lays out seven skill stars at x 5.8 with y 3.4, 3.0 … 1.0 (0.4
					// apart), then moves on to phase 1 on the same frame.
					case 0:
						skill1Setting();
						for(int i=0;i<skillAmount;i++)
						{
							skillStar[i]=objPool.GetInstance().GetObj(skillStarPic,new Vector3(5.8f,3.4f-i*0.4f,0),Quaternion.Euler(0,0,0));
						}
						skill++;
						// Damage only registers in OnTriggerStay2D once this tag is set, so the
						// boss cannot be hurt before setup.
						gameObject.tag="Boss";
					break;
					case 1:
						skill1();
					break;
					case 2:
						skill2();
					break;
					case 3:
						skill3();
					break;
					case 4:
						skill4();
					break;
					case 5:
						skill5();
					break;
					case 6:
						skill6();
					break;
					case 7:
						skill7();
					break;
				}
				// For example, 600 of 1200 hp gives a fill of 0.5.
				Hpbar.fillAmount=(float)bossHp/(float)bossMaxHp;
			}
			if(spelling>0)
			{
				spelling-=Time.deltaTime;
				GetComponent<Animator>().SetBool("attack",true);
			}
			else
			{
				GetComponent<Animator>().SetBool("attack",false);
			}
			moveAction();
		}
		
	}
	void OnTriggerStay2D(Collider2D col)  ///里面参数为一obj匀速进入另一静止obj所触发
	{
		if(col.tag=="PlayerBullet")
		{
			// Each overlapping player bullet costs exactly 1 hp.
			if(gameObject.tag=="Boss")
			{
				hurtTime=0.1f;
				// A zero delay starts the red flash at once; NoHurts keeps it going while hurtTime
				// is positive.
				Invoke("Hurts",0f);
				bossHp-=1;
				
				GameFunction.Instance.BubbleDead(col.gameObject);
			}
			
			// The exact equality matters: hits landing during the two-second gap before the next
			// setting refills hp push it below zero, so this block runs once per phase.
			if(bossHp==0)
			{
				GameFunction.Instance.DeadAnime(gameObject,5f);
				SourceFunction.Instance.BossDeadBombSound();
				// Clears stars from the bottom up: skill 1 hides index 6 (y 1.0), and skill 7
				// hides index 0 (y 3.4).
				skillStar[skillAmount-skill].SetActive(false);
				// Drops 15 hearts and 15 stars, each offset up to 1 unit on x and y from the boss.
				for(int i=0;i<15;i++)
				{
					Instantiate(GameFunction.Instance.item_heart,new Vector3(transform.position.x+Random.Range(-1f,1f),transform.position.y+Random.Range(-1f,1f),0),Quaternion.Euler(0,0,0));	
					Instantiate(GameFunction.Instance.item_star,new Vector3(transform.position.x+Random.Range(-1f,1f),transform.position.y+Random.Range(-1f,1f),0),Quaternion.Euler(0,0,0));									
				}
				// From here skill names the phase that is starting; Update begins running that
				// phase's pattern at once, before its delayed setting method fires.
				skill++;
				switch(skill)//切換技能狀態
				{
					case 2://準備階段2-(2)
						// During the two seconds before skill2Setting runs, skill2 already counts
						// its five-second delay from the zeroed loopTime[0].
						Invoke("skill2Setting",2);
						GameFunction.Instance.ClearEnemy();
						fightingTime=0;
						for(int i=0;i<3;i++)
						{
							loopShot[i]=0;
							loopTime[i]=0;
							angle[i]=0;
						}
						moveLoopTime=0;
						moveToX=2.5f;
						moveToY=0;
					break;
					case 3://準備階段2-(3)
						skill02Shoter.SetActive(false);
						Invoke("skill3Setting",2);
						GameFunction.Instance.ClearEnemy();
						BlackBG.SetActive(false);
						fightingTime=0;
						for(int i=0;i<3;i++)
						{
							loopShot[i]=0;
							loopTime[i]=0;
							angle[i]=0;
						}
						moveLoopTime=0;
						moveToX=2;
						moveToY=0;
					break;
					case 4://準備階段2-(0)
						Invoke("skill4Setting",2);
						GameFunction.Instance.ClearEnemy();
						fightingTime=0;
						for(int i=0;i<3;i++)
						{
							loopShot[i]=0;
							loopTime[i]=0;
							angle[i]=0;
						}
						moveLoopTime=0;
						moveToX=2.2f;
						moveToY=0;
					break;
					case 5://準備階段2-1
						// skill5 starts its timer now, so its first 2.5 s position flip comes
						// after skill5Setting has placed the target at (4.7, 0.8).
						Invoke("skill5Setting",2);
						GameFunction.Instance.ClearEnemy();
						BlackBG.SetActive(false);
						skill04Shoter.SetActive(false);
						fightingTime=0;
						for(int i=0;i<3;i++)
						{
							loopShot[i]=0;
							loopTime[i]=0;
							angle[i]=0;
						}
						moveLoopTime=0;
						moveToX=3;
						moveToY=0;
					break;
					case 6://準備階段2-2
						skill05Shoter.SetActive(false);
						spelling=0;
						// Phase 6 has no randomMove, so the boss holds the 4.3, 0 target set here.
						Invoke("skill6Setting",2);
						GameFunction.Instance.ClearEnemy();
						fightingTime=0;
						for(int i=0;i<3;i++)
						{
							loopShot[i]=0;
							loopTime[i]=0;
							angle[i]=0;
						}
						moveLoopTime=0;
						moveToX=4.3f;
						moveToY=0;
					break;
					case 7:
						skill06Shoter.SetActive(false);
						Invoke("skill7Setting",2);
						GameFunction.Instance.ClearEnemy();
						fightingTime=0;
						
						for(int i=0;i<3;i++)
						{
							loopShot[i]=0;
							loopTime[i]=0;
							angle[i]=0;
						}
						moveLoopTime=0;
						moveToX=3;
						moveToY=0;
					break;
					// Final defeat: no skill case handles 8, so attacks stop while moveAction
					// eases the boss 0.2 below and left of its spot until Dead runs 1.5 s later.
					case 8:
						spelling=0;
						GetComponent<ParticleSystem>().enableEmission=true;
						moveToX=parent.transform.position.x-0.2f;
						moveToY=parent.transform.position.y-0.2f;
						GetComponent<Animator>().SetBool("back",true);
						Invoke("Dead",1.5f);
					break;
				}
				
			}
		}
		
	}
	/// <summary>
	/// Shows the hp bar, gives phase 1 its hp and keeps the boss where it stands.
	/// </summary>
	void skill1Setting()
	{
		Hpbar.enabled=true;
		setBossHp(1200);
		spelling=2;
		angle[0]=0;angle[1]=0;
		
		// Starting above the 3 s threshold in skill1 makes the first sweep begin without the
		// initial wait.
		loopTime[0]=3.5f;
		
		moveToX=parent.transform.position.x;
		moveToY=parent.transform.position.y;
	}
	/// <summary>
	/// Phase 1: every 0.08 s after a 3 s pause, fires two notes from the right edge, stepping 0.3
	/// down per shot, and changes colour after each 31-shot sweep.
	/// </summary>
	void skill1()
	{randomMove(3);
		// Eases lightStick toward (0, -5) by a frame-rate-scaled fraction each frame.
		lightStick.transform.position=Vector3.Lerp(lightStick.transform.position,new Vector3(0,-5,0),2f*Time.deltaTime);
		loopTime[0]+=Time.deltaTime;
		if(loopTime[0]>3)
		{
			loopTime[1]+=Time.deltaTime;
			if(loopTime[1]>0.08f)
			{
				for(int i=0;i<2;i++)
                {
					// loopShot[1] picks the colour: 0 red, 1 green, and 2 blue.
					switch(loopShot[1])
					{
						case 0:
							// Row height falls with the shot count, e.g. shot 10 spawns near y
							// 3.3-3.0=0.3, jittered by up to ±0.2.
							clone=objPool.GetInstance().GetObj(noteBullet_red,new Vector3(Random.Range(6.8f,7f),3.3f-loopShot[0]*0.3f+Random.Range(-0.2f,0.2f),0),Quaternion.Euler(0,0,180f));
						break;
						case 1:
							clone=objPool.GetInstance().GetObj(noteBullet_green,new Vector3(Random.Range(6.8f,7f),3.3f-loopShot[0]*0.3f+Random.Range(-0.2f,0.2f),0),Quaternion.Euler(0,0,180f));
						break;
						default:
							clone=objPool.GetInstance().GetObj(noteBullet_blue,new Vector3(Random.Range(6.8f,7f),3.3f-loopShot[0]*0.3f+Random.Range(-0.2f,0.2f),0),Quaternion.Euler(0,0,180f));
						break;
					}
						var addnote=clone.AddComponent<forwardMove>();
						addnote.moveSpeed=Random.Range(3f,4f);
						addnote.varietyEndTime=2;
						addnote.acceleration=-1.2f;
						addnote.stand=true;
						var addnote3=clone.AddComponent<SinMove>();
						addnote3.moveSpeed=Random.Range(30f,60f);
				}
				SourceFunction.Instance.shotBulletsSound();
				loopShot[0]+=1;
				loopTime[1]=0;
				// The sweep ends after 31 shots (count 31), then loopTime[0]=0 brings back the
				// full 3 s pause.
				if(loopShot[0]>30)
				{
					loopTime[0]=0;
					loopShot[0]=0;
					loopShot[1]=loopShot[1]+1;
					if(loopShot[1]>=3)
					{
						loopShot[1]=0;
					}
				}
			}
		}
	}
	public GameObject[] cycleLight=new GameObject[2];
	void skill2Setting()
	{
		BlackBG.SetActive(true);
		Instantiate(Tachie,new Vector3(5.1f,3.38f,0),transform.rotation);
		GetComponent<Animator>().SetTrigger("turnRound");
		setBossHp(1500);
		triangleLight.SetActive(true);
	}
	/// <summary>
	/// Phase 2: wanders every 5 s and switches the shooter object on once loopTime[0] reaches 5;
	/// the shooter stays on until the next transition turns it off.
	/// </summary>
	void skill2()
	{randomMove(5);
		if(loopTime[0]>=5)
		{
			skill02Shoter.SetActive(true);
		}
		else
			loopTime[0]+=Time.deltaTime;
		
	}
	
	void skill3Setting()
	{
		setBossHp(1100);
		spelling=2;
		
		speed[0]=0.2f;
		angle[0]=135;
	}
	/// <summary>
	/// Phase 3: like phase 1 but with two mirrored rows, green falling from the top and blue rising
	/// from the bottom, plus a rotating four-way red burst from the boss.
	/// </summary>
	void skill3()
	{randomMove(3);
		
		loopTime[0]+=Time.deltaTime;
		if(loopTime[0]>3.5f)
		{
			loopTime[1]+=Time.deltaTime;
			if(loopTime[1]>0.08f)
			{
				clone=objPool.GetInstance().GetObj(noteBullet_green,new Vector3(Random.Range(6.8f,7f),3.3f-loopShot[0]*0.3f+Random.Range(-0.2f,0.2f),0),Quaternion.Euler(0,0,180f));
				var addnote=clone.AddComponent<forwardMove>();
				addnote.moveSpeed=Random.Range(3f,4f);
				addnote.varietyEndTime=2;
				addnote.acceleration=-1.2f;
				addnote.stand=true;
				var addnote3=clone.AddComponent<SinMove>();
				addnote3.moveSpeed=Random.Range(30f,60f);
				
				// Mirror of the green note: starts at y -3.3 and climbs by 0.3 per shot, with a
				// negative SinMove speed.
				clone=objPool.GetInstance().GetObj(noteBullet_blue,new Vector3(Random.Range(6.8f,7f),-3.3f+loopShot[0]*0.3f+Random.Range(-0.2f,0.2f),0),Quaternion.Euler(0,0,180f));
				var addnote2=clone.AddComponent<forwardMove>();
				addnote2.moveSpeed=Random.Range(3f,4f);
				addnote2.varietyEndTime=2;
				addnote2.acceleration=-1.2f;
				addnote2.stand=true;
				var addnote4=clone.AddComponent<SinMove>();
				addnote4.moveSpeed=Random.Range(-60f,-30f);
				for(int i=0;i<4;i++)
                {
					// Four bullets 90° apart starting at angle[0].
					clone=objPool.GetInstance().GetObj(noteBullet_red,transform.position,Quaternion.Euler(0,0,angle[0]+90*i));
					var addnote5=clone.AddComponent<forwardMove>();
					addnote5.moveSpeed=0.1f;
					addnote5.varietyEndTime=2;
					addnote5.acceleration=speed[0];
					addnote5.stand=true;
					var addnote6=clone.AddComponent<SinMove>();
					addnote6.moveSpeed=10;
				}
					// Each step turns the cross 15° and raises its acceleration by 0.05, so shot
					// 30 uses acceleration 1.7 at angle 585; both reset when the sweep ends.
					speed[0]+=0.05f;
					angle[0]+=15;
				SourceFunction.Instance.shotBulletsSound();
				loopShot[0]+=1;
				loopTime[1]=0;
				if(loopShot[0]>30)
				{
					loopTime[0]=0;
					loopShot[0]=0;
					loopShot[1]=loopShot[1]+1;
					speed[0]=0.2f;
					angle[0]=135;
					if(loopShot[1]>=3)
					{
						loopShot[1]=0;
					}
				}
			}
		}
	}
	
	void skill4Setting()
	{
		BlackBG.SetActive(true);
		Instantiate(Tachie,new Vector3(5.1f,3.38f,0),transform.rotation);
		GetComponent<Animator>().SetTrigger("turnRound");
		setBossHp(2000);
	}
	void skill4()
	{randomMove(5);
		if(loopTime[0]>=5)
		{
			skill04Shoter.SetActive(true);
		}
		else
			loopTime[0]+=Time.deltaTime;
		
	}
	void skill5Setting()
	{
		setBossHp(1100);
		
		loopShot[0]=0;
		angle[0]=5.5f;
		skill05Shoter.SetActive(true);
		
		moveToX=4.7f;
		moveToY=0.8f;
	}
	/// <summary>
	/// Phase 5: no wandering; the boss swaps between y 0.8 and y -0.8 once per cycle while firing
	/// green notes above it and blue below it.
	/// </summary>
	void skill5()
	{
		loopTime[0]+=Time.deltaTime;
		// After 2.5 s the target's y is flipped once, and shots begin after 3 s, so the boss is
		// already moving when the fire starts.
		if(loopTime[0]>2.5f)
		{
			if(loopShot[0]==0)//2,5s after immediate changing the position
			{
				moveToY*=-1;
				loopShot[0]++;
			}
			loopTime[1]+=Time.deltaTime;
			if(loopTime[1]>0.08f&&loopTime[0]>3)
			{
				// x steps left with the count: shot 1 at 5.6 and shot 30 at -6.
				Vector3 notePos=new Vector3(6-loopShot[0]*0.4f,Random.Range(0.9f,1.7f)+transform.position.y,0);
				clone=objPool.GetInstance().GetObj(noteBullet_green,notePos,Quaternion.Euler(0,0,180f));
				var addnote=clone.AddComponent<forwardMove>();
				addnote.moveSpeed=Random.Range(0.4f,0.7f);
				addnote.stand=true;
				var addnote3=clone.AddComponent<SinMove>();
				addnote3.moveSpeed=Random.Range(60f,100f);
				addnote3.radius=2f;
				
				notePos=new Vector3(6-loopShot[0]*0.4f,Random.Range(-0.9f,-1.7f)+transform.position.y,0);
				clone=objPool.GetInstance().GetObj(noteBullet_blue,notePos,Quaternion.Euler(0,0,180f));
				var addnote2=clone.AddComponent<forwardMove>();
				addnote2.moveSpeed=Random.Range(0.4f,0.7f);
				addnote2.stand=true;
				
				var addnote4=clone.AddComponent<SinMove>();
				addnote4.moveSpeed=Random.Range(-60f,-100f);
				addnote4.radius=2f;
				SourceFunction.Instance.shotBulletsSound();
					
					
				// On the sixth shot, also fires a 30-way ring (12° apart) at four speeds, 0.4 to
				// 1.6, for 120 red bullets.
				if(loopShot[0]==6)
				{
					spelling=1;
					for(int i=0;i<30;i++)
					{
						clone=objPool.GetInstance().GetObj(noteBullet_red,transform.position,Quaternion.Euler(0,0,12*i));
						var addnote5=clone.AddComponent<forwardMove>();
						addnote5.moveSpeed=0.4f;
						addnote5.varietyEndTime=2f;
						addnote5.acceleration=0.25f;
						addnote5.stand=true;
						
						clone=objPool.GetInstance().GetObj(noteBullet_red,transform.position,Quaternion.Euler(0,0,12*i));
						var addnote6=clone.AddComponent<forwardMove>();
						addnote6.moveSpeed=0.8f;
						addnote6.varietyEndTime=2f;
						addnote6.acceleration=0.25f;
						addnote6.stand=true;
					
						clone=objPool.GetInstance().GetObj(noteBullet_red,transform.position,Quaternion.Euler(0,0,12*i));
						var addnote7=clone.AddComponent<forwardMove>();
						addnote7.moveSpeed=1.2f;
						addnote7.varietyEndTime=2f;
						addnote7.acceleration=0.25f;
						addnote7.stand=true;
					
						clone=objPool.GetInstance().GetObj(noteBullet_red,transform.position,Quaternion.Euler(0,0,12*i));
						var addnote8=clone.AddComponent<forwardMove>();
						addnote8.moveSpeed=1.6f;
						addnote8.varietyEndTime=2f;
						addnote8.acceleration=0.25f;
						addnote8.stand=true;
					}
				}
				loopShot[0]+=1;
				loopTime[1]=0;
				// Resetting loopShot[0] to 0 re-arms the y flip for the next cycle.
				if(loopShot[0]>30)
				{
					loopShot[0]=0;
					loopTime[0]=0;
					angle[0]=5.5f;
				}
			}
		}
	}
	void skill6Setting()
	{
		BlackBG.SetActive(true);
		Instantiate(Tachie,new Vector3(5.1f,3.38f,0),transform.rotation);
		GetComponent<Animator>().SetTrigger("turnRound");
		setBossHp(2000);
	}
	/// <summary>
	/// Phase 6 does not move the boss; it only switches on its shooter after five seconds.
	/// </summary>
	void skill6()
	{
		
		if(loopTime[0]>=5)
		{
			skill06Shoter.SetActive(true);
		}
		else
			loopTime[0]+=Time.deltaTime;
		
	}
	/// <summary>
	/// Besides the usual backdrop, portrait and hp, this turns on the final shooter and both cycle
	/// lights, and turns off the triangle light.
	/// </summary>
	void skill7Setting()
	{
		BlackBG.SetActive(true);
		Instantiate(Tachie,new Vector3(5.1f,3.38f,0),transform.rotation);
		GetComponent<Animator>().SetTrigger("turnRound");
		setBossHp(2300);
		moveToX=3;
		moveToY=0;
		
		skill07Shoter.SetActive(true);
		cycleLight[0].SetActive(true);
		cycleLight[1].SetActive(true);
		triangleLight.SetActive(false);
		loopTime[0]=0;
	}
	/// <summary>
	/// Phase 7: every 5 s, fires one of three patterns in turn: a heart from the boss, a
	/// five-pointed star from the parent, or a 45-way ring from the parent.
	/// </summary>
	void skill7()
	{randomMove(5);
		loopTime[0]+=Time.deltaTime;
		if(loopTime[0]>5)
		{
			spelling=2;
			int n=45;
			switch(loopShot[0])
			{
				case 0:
					shotHeart(noteBullet_red,270,1.2f);
				break;
				case 1:
					shotStar(5,Random.Range(0f,72f),1.2f,0.2f);
				break;
				default:
					for(int i=0;i<n;i++)
					{
						// 360/n is integer division; with n=45 it is exactly 8, so the ring covers
						// 0° to 352°.
						TargetShoot(parent.transform.position,noteBullet_blue,360/n*i,1.2f);
					}
				break;
			}
			
			SourceFunction.Instance.shotBulletsSound();
			loopTime[0]=0;
			loopShot[0]+=1;
			if(loopShot[0]>=3)
			{
				loopShot[0]=0;
			}
			
		}
	}
	

	/// <summary>
	/// For each arm, fires eight bullets at offsets between 0 and 69.5° from the arm angle. Speed
	/// falls from speedMax at the tip (offset 0) to speedMin at 36° and rises again, tracing a star
	/// outline. With 5 arms, arms are 72° apart (integer division), so a random start in 0..72
	/// covers every orientation. With 1.2 and 0.2, the in-between speeds are 0.95, 0.7 and 0.45.
	/// </summary>
	void shotStar(int angleCount,float angle,float speedMax,float speedMin)
	{
		for(int i=0;i<angleCount;i++)
		{
			TargetShoot(parent.transform.position,noteBullet_green,angle+360/angleCount*i,speedMax);
			TargetShoot(parent.transform.position,noteBullet_green,angle+36f+360/angleCount*i,speedMin);
			TargetShoot(parent.transform.position,noteBullet_green,angle+9f+360/angleCount*i,(speedMax+speedMin)*0.5f);
			TargetShoot(parent.transform.position,noteBullet_green,angle+63f+360/angleCount*i,(speedMax+speedMin)*0.5f);
			TargetShoot(parent.transform.position,noteBullet_green,angle+2.25f+360/angleCount*i,(3*speedMax+speedMin)*0.25f);
			TargetShoot(parent.transform.position,noteBullet_green,angle+69.5f+360/angleCount*i,(3*speedMax+speedMin)*0.25f);
			TargetShoot(parent.transform.position,noteBullet_green,angle+18.5f+360/angleCount*i,(speedMax+3*speedMin)*0.25f);
			TargetShoot(parent.transform.position,noteBullet_green,angle+54f+360/angleCount*i,(speedMax+3*speedMin)*0.25f);
		}
	}
	/// <summary>
	/// Fires 45 bullets 8° apart around the boss. Each speed multiplier is mirrored, so bullet k
	/// uses the same factor as bullet 45-k, and the slowest pair (0.5) sits opposite shotAngle,
	/// which gives the heart its notch.
	/// </summary>
	void shotHeart(GameObject bullet,float shotAngle,float bulletMoveSpeed)
	{
		float spAngle=8;
		TargetShoot(transform.position,bullet,shotAngle,bulletMoveSpeed);//90
		TargetShoot(transform.position,bullet,shotAngle+spAngle*1,bulletMoveSpeed*0.9f);//98
		TargetShoot(transform.position,bullet,shotAngle+spAngle*2,bulletMoveSpeed*0.8f);//106
		TargetShoot(transform.position,bullet,shotAngle+spAngle*3,bulletMoveSpeed*0.72f);//114
		TargetShoot(transform.position,bullet,shotAngle+spAngle*4,bulletMoveSpeed*0.68f);//122
		TargetShoot(transform.position,bullet,shotAngle+spAngle*5,bulletMoveSpeed*0.65f);//130
		TargetShoot(transform.position,bullet,shotAngle+spAngle*6,bulletMoveSpeed*0.67f);//138
		TargetShoot(transform.position,bullet,shotAngle+spAngle*7,bulletMoveSpeed*0.69f);//146
		TargetShoot(transform.position,bullet,shotAngle+spAngle*8,bulletMoveSpeed*0.72f);//154
		TargetShoot(transform.position,bullet,shotAngle+spAngle*9,bulletMoveSpeed*0.76f);//162
		TargetShoot(transform.position,bullet,shotAngle+spAngle*10,bulletMoveSpeed*0.81f);//170
		TargetShoot(transform.position,bullet,shotAngle+spAngle*11,bulletMoveSpeed*0.9f);//178
		TargetShoot(transform.position,bullet,shotAngle+spAngle*12,bulletMoveSpeed*0.98f);//186
		TargetShoot(transform.position,bullet,shotAngle+spAngle*13,bulletMoveSpeed*1);//194
		TargetShoot(transform.position,bullet,shotAngle+spAngle*14,bulletMoveSpeed*1.06f);//202
		TargetShoot(transform.position,bullet,shotAngle+spAngle*15,bulletMoveSpeed*1.09f);//210
		TargetShoot(transform.position,bullet,shotAngle+spAngle*16,bulletMoveSpeed*1.07f);//218
		TargetShoot(transform.position,bullet,shotAngle+spAngle*17,bulletMoveSpeed*1.04f);//226
		TargetShoot(transform.position,bullet,shotAngle+spAngle*18,bulletMoveSpeed);//234
		TargetShoot(transform.position,bullet,shotAngle+spAngle*19,bulletMoveSpeed*0.92f);//242
		TargetShoot(transform.position,bullet,shotAngle+spAngle*20,bulletMoveSpeed*0.79f);//250
		TargetShoot(transform.position,bullet,shotAngle+spAngle*21,bulletMoveSpeed*0.65f);//258
		TargetShoot(transform.position,bullet,shotAngle+spAngle*22,bulletMoveSpeed*0.5f);//266
		TargetShoot(transform.position,bullet,shotAngle+spAngle*23,bulletMoveSpeed*0.5f);//274
		TargetShoot(transform.position,bullet,shotAngle+spAngle*24,bulletMoveSpeed*0.65f);//282
		TargetShoot(transform.position,bullet,shotAngle+spAngle*25,bulletMoveSpeed*0.79f);//290
		TargetShoot(transform.position,bullet,shotAngle+spAngle*26,bulletMoveSpeed*0.92f);//298
		TargetShoot(transform.position,bullet,shotAngle+spAngle*27,bulletMoveSpeed);//306
		TargetShoot(transform.position,bullet,shotAngle+spAngle*28,bulletMoveSpeed*1.04f);//314
		TargetShoot(transform.position,bullet,shotAngle+spAngle*29,bulletMoveSpeed*1.07f);//322
		TargetShoot(transform.position,bullet,shotAngle+spAngle*30,bulletMoveSpeed*1.09f);//330
		TargetShoot(transform.position,bullet,shotAngle+spAngle*31,bulletMoveSpeed*1.06f);//338
		TargetShoot(transform.position,bullet,shotAngle+spAngle*32,bulletMoveSpeed*1f);//346
		TargetShoot(transform.position,bullet,shotAngle+spAngle*33,bulletMoveSpeed*0.98f);//354
		TargetShoot(transform.position,bullet,shotAngle+spAngle*34,bulletMoveSpeed*0.9f);//362
		TargetShoot(transform.position,bullet,shotAngle+spAngle*35,bulletMoveSpeed*0.81f);//370
		TargetShoot(transform.position,bullet,shotAngle+spAngle*36,bulletMoveSpeed*0.76f);//378
		TargetShoot(transform.position,bullet,shotAngle+spAngle*37,bulletMoveSpeed*0.72f);//386
		TargetShoot(transform.position,bullet,shotAngle+spAngle*38,bulletMoveSpeed*0.69f);//394
		TargetShoot(transform.position,bullet,shotAngle+spAngle*39,bulletMoveSpeed*0.67f);//402
		TargetShoot(transform.position,bullet,shotAngle+spAngle*40,bulletMoveSpeed*0.65f);//410
		TargetShoot(transform.position,bullet,shotAngle+spAngle*41,bulletMoveSpeed*0.68f);//418
		TargetShoot(transform.position,bullet,shotAngle+spAngle*42,bulletMoveSpeed*0.72f);//426
		TargetShoot(transform.position,bullet,shotAngle+spAngle*43,bulletMoveSpeed*0.8f);//434
		TargetShoot(transform.position,bullet,shotAngle+spAngle*44,bulletMoveSpeed*0.9f);//442
	}
	
	/// <summary>
	/// After looptime seconds, picks a new target within ±0.5 of the parent's position, clamped to
	/// x 0..4 and y -2..2. For example, a parent at (3.8, 1.9) with offsets +0.4, +0.3 gives the
	/// target (4, 2).
	/// </summary>
	void randomMove(float looptime)
	{
		moveLoopTime+=Time.deltaTime;
		if(moveLoopTime>looptime)
		{
			float X=Random.Range(-0.5f,0.5f);
			float Y=Random.Range(-0.5f,0.5f);
			moveToX=Mathf.Clamp(parent.transform.position.x+X,0,4);
			moveToY=Mathf.Clamp(parent.transform.position.y+Y,-2,2);
			moveLoopTime=0;
		}
	}
	
	/// <summary>
	/// Each frame the parent moves 2×deltaTime of the remaining distance toward the target, so it
	/// slows as it arrives. When not casting, the back flag shows while the parent is more than
	/// 0.07 left of the target and the forward flag while it is more than 0.07 right of it.
	/// </summary>
	void moveAction()
	{
		parent.transform.position=Vector3.Lerp(parent.transform.position,new Vector3(moveToX,moveToY,0),2*Time.deltaTime);
		
		if(parent.transform.position.x-moveToX<-0.07f&&spelling<=0)
		{
			GetComponent<Animator>().SetBool("back",true);
		}
		else
		{
			GetComponent<Animator>().SetBool("back",false);
		}
		
		if(parent.transform.position.x-moveToX>0.07f&&spelling<=0)
		{
			GetComponent<Animator>().SetBool("forward",true);
		}
		else
		{
			GetComponent<Animator>().SetBool("forward",false);
		}
	}
	/// <summary>
	/// Shared shot helper: takes a pooled bullet at pos facing angle, sets its forwardMove speed
	/// with normalized off, and adds BounceMove_Wall with countMax 2.
	/// </summary>
	void TargetShoot(Vector3 pos,GameObject bullets,float angle,float speed)
	{
		clone=objPool.GetInstance().GetObj(bullets,pos,Quaternion.Euler(0,0,angle));
		var addnote=clone.AddComponent<forwardMove>();
		addnote.moveSpeed=speed;
		addnote.normalized=false;
		clone.AddComponent<BounceMove_Wall>().countMax=2;
	}
	
	/// <summary>
	/// Tints the sprite pink-red while keeping its alpha, then calls NoHurts after 0.05 s.
	/// </summary>
	void Hurts()
	{
		GetComponent<SpriteRenderer>().color=new Vector4(1f,0.5f,0.5f,GetComponent<SpriteRenderer>().color.a);
		Invoke("NoHurts",0.05f);
	}
	/// <summary>
	/// Restores white. It calls Hurts again while hurtTime is positive, so the flash blinks in 0.05
	/// s steps until about 0.1 s after the last hit.
	/// </summary>
	void NoHurts()
	{
		GetComponent<SpriteRenderer>().color=new Vector4(1,1,1,GetComponent<SpriteRenderer>().color.a);
		if(hurtTime>0)
			Invoke("Hurts",0.05f);
	}
		
	/// <summary>
	/// With GameFunction's cheating flag set, every phase gets 40 hp instead of hpMax.
	/// </summary>
	void setBossHp(int hpMax)
	{
		if(GameFunction.Instance.cheating)
			bossMaxHp=40;
		else
			bossMaxHp=hpMax;
		bossHp=bossMaxHp;
	}
	/// <summary>
	/// Final teardown: hides the phase 7 props and backdrop, clears enemies, plays the death effect
	/// and sound, hands the stage to dialog step 48, and destroys both the parent and this object.
	/// </summary>
	void Dead()
	{
		skill07Shoter.SetActive(false);
		cycleLight[0].SetActive(false);
		cycleLight[1].SetActive(false);
		BlackBG.SetActive(false);
		spelling=0;
		GameFunction.Instance.ClearEnemy();
		GameFunction.Instance.DeadAnime(gameObject,8f);
		SourceFunction.Instance.BossDeadBombSound();
		Stage5Function.Instance.bossFighting=false;
		Stage5Function.Instance.dialogSchedule=48;
		Destroy(parent);
		Destroy(gameObject);
	}
}
