using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class FreeRunPlay : MonoBehaviour
{
	public enum ObjectType
	{
		Run,
		JumpGap,
		JumpObstacle,
		DuckObstacle,
		LedgeLeft,
		LedgeRight
	}

	public enum ObjectDirection
	{
		North,
		East,
		West,
		South,
		NorthSouth,
		EastWest
	}

	public enum ObjectTheme
	{
		Stone,
		Bridge
	}

	public enum ObjectShapeDirection
	{
		LeftLTile,
		RightLTile,
		MiddleLTile
	}

	public class CellInfo
	{
		public Vector3 CellPosition;

		public FreeRunPlay.ObjectDirection CellDirection;

		public FreeRunPlay.ObjectType CellType;
		public FreeRunPlay.ObjectTheme CellTheme;
		public GameObject CellModel;
		public FreeRunPlay.ObjectShapeDirection CellShapeDirection;

		public FreeRunPlay.CellInfo NeighbourN;
		public FreeRunPlay.CellInfo NeighbourS;
		public FreeRunPlay.CellInfo NeighbourE;
		public FreeRunPlay.CellInfo NeighbourW;
		
		public GameObject DecoN;
		public GameObject DecoS;
		public GameObject DecoE;
		public GameObject DecoW;

		public bool Visited;

		public List<GameObject> m_deco = new List<GameObject>();
		public List<GameObject> m_coins = new List<GameObject>();
		public List<GameObject> m_magneets = new List<GameObject>();
		public List<GameObject> m_shields = new List<GameObject>();

		public CellInfo(Vector3 cellPosition, FreeRunPlay.ObjectDirection cellDirection, FreeRunPlay.ObjectType cellType)
		{
			this.CellPosition = cellPosition;
			this.CellDirection = cellDirection;
			this.CellType = cellType;
			
			this.CellTheme = FreeRunPlay.ObjectTheme.Stone;
			this.CellShapeDirection = FreeRunPlay.ObjectShapeDirection.MiddleLTile;

			this.NeighbourN = null;
			this.NeighbourS = null;
			this.NeighbourE = null;
			this.NeighbourW = null;
		}
	}

	private GameObject m_player;
	
	private GameObject m_playerRagDoll;
	
	private FreeRunPlay.CellInfo m_playerCell;
	
	private float m_playerTimer;
	
	private float m_playerYvel;
	
	private float m_playerSlide;
	
	private FreeRunPlay.ObjectDirection m_playerDirection;
	private FreeRunPlay.ObjectDirection m_playerNextDirection;
	private FreeRunPlay.ObjectDirection m_previousCellDirection;
	
	public List<FreeRunPlay.CellInfo> m_cells = new List<FreeRunPlay.CellInfo>();
	
	private int m_maxCells = 12;
	private float m_cellSpacing = 6f;
	private float m_tileBaseHeightStone = -0.1f;
	private float m_tileBaseHeightBridge = 0.65f;
	private float m_coinHeight = 0.8f;
	private float m_playerBaseHeight = 0.7f;
	private float m_playerRunSpeedStart = 0.75f;//run default
	private float m_playerRunSpeed = 0.75f;
	private float m_playerJump = -1f;
	private float m_distanceRun;
	private float m_distanceRunBest;
	private float m_coinsCollected;
	private float m_coinsCollectedBest;
	private float m_stumble;
	private float m_lastTurnDir = -.5f;
	private float m_tilt;
	private float m_resetTimer;
	
	private Animator animator;
	private Animator ragDollAnimator;
	
	List<int> TutorialArray = new List<int>();
	public static bool isTutorialStart=false;
	int price = 250;
	bool ChangeTutorialIndex=false;
	 
	private LoadResources LR;
	private GamePlayHUDScript gp;
	public GameObject cointext;
	public  static  int TutorialValue=0;
	public static bool isPauseClick = false;
	GameObject WatchVideo_Prompt;
	bool tilt=false;
	bool ispromt;
	private GameObject ShieldEffect;
	private bool IsMagnetValue;
	private int MagnetTime;
	public static bool isMagnetHandle;
	private bool IsShieldValue;
	private int ShieldTime;
	private bool onceinjump;
	private bool onceinduck;
	private bool onceinleft;
	private bool onceinright;
	private bool twiceinjump;
	private bool twiceinduck;
	private bool twiceinleft;
	private bool twiceinright;
	private Vector3 startPos;
	private Vector3 endPos;
	private Vector3 changePos;
	private float startTime;
	private float endTime;
	private Vector3 speedTouch;
	private float currentTime;
	private bool isTouchStart;
	private float speedY_Lim = 8f;
	private float speedX_Lim = 1f;
	private float deltaY_Lim = 100f;
	private float deltaX_Lim = 50f;
	void Start()
	{
		FreeRunMainMenu.TotalMagnets=0;
		FreeRunMainMenu.TotalShields=0;
		WatchVideo_Prompt=GameObject.Find("Panel_WatchVideo");
		WatchVideo_Prompt.SetActive(false);
		
		#if UNITY_ANDROID
		
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity"))
		{	using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic <AndroidJavaObject>("ctx"))
			{
				androidJavaObject.Call("hideAds", true);
			}
		}	
		
		#endif
		isPauseClick=false;
		
		isTutorialStart=false;
		TutorialValue=0;
		
		LR=new LoadResources();
		LR.LoadData();
		if(!PlayerPrefs.HasKey("TutorialValue"))
		{
			FreeRunMainMenu.StartCellsStraight=0;
		}else{
			TutorialValue=100;
			onceinduck=true;
			onceinjump=true;
			onceinleft=true;
			onceinright=true;
			
			twiceinduck=true;
			twiceinjump=true;
			twiceinleft=true;
			twiceinright=true;
		}
		CreateCells();
		CreatePlayer();
		StartCoroutine("WaitForThreeSeconds");
	}
	IEnumerator WaitForThreeSeconds()
	{
		yield return new WaitForSeconds(2f);
		gp=FindObjectOfType<GamePlayHUDScript>();
		isTouchStart=true;
		if(!PlayerPrefs.HasKey("TutorialValue"))
		{
			StartCoroutine ("ForTutorial");
		}
		
	}
int Currentcounter,Endcounter;
	IEnumerator ForTutorial()
	{
		yield return new WaitForSeconds(1f);
		
		Currentcounter=m_cells.IndexOf(m_playerCell);
		Endcounter=Currentcounter+1;
		
		if(Currentcounter < m_cells.Count && Endcounter < m_cells.Count)
		{
			if(TutorialValue == 50 && TutorialArray.Count > 0)
			{
				if(m_cells[Endcounter].CellType == FreeRunPlay.ObjectType.DuckObstacle && !twiceinduck)
				{
					ChangeTutorialIndex=true;
					isTutorialStart=true;
					TutorialValue=TutorialArray[0];
					TutorialArray.RemoveAt(0);
				}else{
					
					if(m_cells[Endcounter].CellType == FreeRunPlay.ObjectType.JumpObstacle || m_cells[Endcounter].CellType == FreeRunPlay.ObjectType.JumpGap)
					{
						if(!twiceinjump)
						{
							ChangeTutorialIndex=true;
							isTutorialStart=true;
							TutorialValue=TutorialArray[0];
							TutorialArray.RemoveAt(0);
						}
					}

					if(m_cells[Endcounter].CellType == FreeRunPlay.ObjectType.Run)
					{
						if(m_cells[Endcounter].CellShapeDirection == FreeRunPlay.ObjectShapeDirection.LeftLTile && !twiceinleft)
						{
							ChangeTutorialIndex=true;
							isTutorialStart=true;
							TutorialValue=TutorialArray[0];
							TutorialArray.RemoveAt(0);
						}else if(m_cells[Endcounter].CellShapeDirection == FreeRunPlay.ObjectShapeDirection.RightLTile && !twiceinright)
						{
							ChangeTutorialIndex=true;
							isTutorialStart=true;
							TutorialValue=TutorialArray[0];
							TutorialArray.RemoveAt(0);	
						}
					}
				}
			}
		}
	
	if(TutorialValue != 50)
	{
			if(onceinduck && !twiceinduck)
			{
				if(m_playerCell.CellType == FreeRunPlay.ObjectType.DuckObstacle)
				{
							twiceinduck=true;
							isTutorialStart=true;
							TutorialValue=50;
							ChangeTutorialIndex=false;
				}
			}
			if(onceinjump && !twiceinjump)
			{
				
					if(m_playerCell.CellType == FreeRunPlay.ObjectType.JumpObstacle || m_playerCell.CellType == FreeRunPlay.ObjectType.JumpGap)
					{
						twiceinjump=true;
						isTutorialStart=true;
						TutorialValue=50;
						ChangeTutorialIndex=false;
					}
				
			}
			if(onceinleft && !twiceinleft)
			{
				if(m_playerCell.CellType == FreeRunPlay.ObjectType.Run && m_playerCell.CellShapeDirection == FreeRunPlay.ObjectShapeDirection.LeftLTile)
				{
						twiceinleft=true;
						isTutorialStart=true;
						TutorialValue=50;
						ChangeTutorialIndex=false;
				}
			}
			if(onceinright && !twiceinright)
			{
				if(m_playerCell.CellType == FreeRunPlay.ObjectType.Run && m_playerCell.CellShapeDirection == FreeRunPlay.ObjectShapeDirection.RightLTile)
				{
						twiceinright=true;
						isTutorialStart=true;
						TutorialValue=50;
						ChangeTutorialIndex=false;
				}
			}
			
			if(tilt)
			{
				if(	m_playerCell.CellType == FreeRunPlay.ObjectType.Run && m_playerCell.CellShapeDirection == FreeRunPlay.ObjectShapeDirection.MiddleLTile)
				{
					tilt=false;
					isTutorialStart=true;
					TutorialValue=50;
					ChangeTutorialIndex	=false;
				}
			}
	}
		if(!twiceinduck || !twiceinjump || !twiceinleft  || !twiceinright)
		{
			StartCoroutine("ForTutorial");
		}else{
			isTutorialStart=true;
			TutorialValue=100;			
			PlayerPrefs.SetInt("TutorialValue",100);
			StopCoroutine("ForTutorial");
		}
	
			if(TutorialArray!=null)
			{	
			if(!ChangeTutorialIndex)
			{
			if(TutorialValue != 50)
			{
				if(TutorialValue == 0)
				{
					if(TutorialArray.Count > 0)
					{
						ChangeTutorialIndex=true;
						isTutorialStart=true;
						tilt=true;
						TutorialValue=5;
					}
				}
			
		  }
		  }
		}  
	}
	void Change()
	{
		if(m_cells[Endcounter].CellType == FreeRunPlay.ObjectType.DuckObstacle && !twiceinduck)
		{
			ChangeTutorialIndex=true;
			isTutorialStart=true;
			TutorialValue=TutorialArray[0];
			TutorialArray.RemoveAt(0);
		}else{
			
			if(m_cells[Endcounter].CellType == FreeRunPlay.ObjectType.JumpObstacle || m_cells[Endcounter].CellType == FreeRunPlay.ObjectType.JumpGap)
			{
				if(!twiceinjump)
				{
					ChangeTutorialIndex=true;
					isTutorialStart=true;
					TutorialValue=TutorialArray[0];
					TutorialArray.RemoveAt(0);
				}
			}

			if(m_cells[Endcounter].CellType == FreeRunPlay.ObjectType.Run)
			{
				if(m_cells[Endcounter].CellShapeDirection == FreeRunPlay.ObjectShapeDirection.LeftLTile && !twiceinleft)
				{
					ChangeTutorialIndex=true;
					isTutorialStart=true;
					TutorialValue=TutorialArray[0];
					TutorialArray.RemoveAt(0);
				}else if(m_cells[Endcounter].CellShapeDirection == FreeRunPlay.ObjectShapeDirection.RightLTile && !twiceinright)
				{
					ChangeTutorialIndex=true;
					isTutorialStart=true;
					TutorialValue=TutorialArray[0];
					TutorialArray.RemoveAt(0);	
				}
			}
		}
		
	}
		
	void Update()
	{
			UpdatePlayer();
		if(m_player != null)
		{
			SmoothFollow smoothFollow = (SmoothFollow)Camera.mainCamera.GetComponent(typeof(SmoothFollow));
				smoothFollow.target = m_player.transform;
				if(FreeRunMainMenu.StartCellsStraight>5 && smoothFollow.rotationDamping<=3)
				{
					smoothFollow.rotationDamping=smoothFollow.rotationDamping+Time.deltaTime;
				}
				UpdateCoins();
				UpdateMagneets();
				UpdateShields();
				CreateNewCellsIfNeeded(false);
		}
	}
	
	public void OnGUI()
	{
		GamePlayHUDScript.CoinsText=m_coinsCollected.ToString();
		
		if(m_player==null && GamePlayHUDScript.isGameOverCondition==0)
		{
			m_resetTimer+=Time.deltaTime;
			if(m_resetTimer>9 && !ispromt)
			{
				WatchVideo_Prompt.SetActive(true);
				GameObject.Find("UI Root").GetComponent<GamePlayHUDScript>().PauseButton.SetActive(false);
				GameObject.Find("UI Root").GetComponent<GamePlayHUDScript>().MainMenuButton.SetActive(false);
				price=price+250;
				cointext.GetComponent<UILabel>().text=string.Empty+price;
				ispromt=true;
			}
		}
	}
	public void GameStart()
	{
		m_player = (GameObject)Instantiate(LR.playerPrefab);
		ShieldEffect=GameObject.Find("ShieldEffectSubtleGold");
		ShieldEffect.SetActive(false);
		
		animator = m_player.GetComponent<Animator>();
		m_playerRunSpeed=m_playerRunSpeedStart;
		
		ShieldEffect.transform.localRotation=m_player.transform.rotation;
		animator.SetFloat("Speed",5.5f,0.1f,Time.deltaTime);
		m_playerCell = this.m_cells[0];
		m_playerDirection = FreeRunPlay.ObjectDirection.North;
		m_playerNextDirection = FreeRunPlay.ObjectDirection.North;
		m_previousCellDirection = FreeRunPlay.ObjectDirection.North;
		m_playerJump = -1f;
		m_playerYvel = 0f;
		m_playerSlide = 0f;
		if (this.m_coinsCollected > this.m_coinsCollectedBest)
		{
			this.m_coinsCollectedBest = this.m_coinsCollected;
		}
		if (this.m_playerRagDoll != null)
		{
			UnityEngine.Object.Destroy(this.m_playerRagDoll);
		}
		ispromt=false;
	}
		
	public void VideoWatched()
	{
		GameObject.Find("UI Root").GetComponent<GamePlayHUDScript>().CountingStart();
	}
	void Continue()
	{
		Debug.Log("Watch Video Continue....");
		WatchVideo_Prompt.SetActive(false);
		GameObject.Find("UI Root").GetComponent<GamePlayHUDScript>().PauseButton.SetActive(true);
		GameObject.Find("UI Root").GetComponent<GamePlayHUDScript>().MainMenuButton.SetActive(true);
		WatchVideo_Prompt.GetComponent<AdCoVideoAdCalling>().onVideoAddCalling();
	}
	void SaveMe_Coin_Btn()
	{
		int Coin_Saved=PlayerPrefs.GetInt("TotalCoin");
		if(Coin_Saved >= price)
		{
			WatchVideo_Prompt.SetActive(false);
			GameObject.Find("UI Root").GetComponent<GamePlayHUDScript>().PauseButton.SetActive(true);
			GameObject.Find("UI Root").GetComponent<GamePlayHUDScript>().MainMenuButton.SetActive(true);
			GameObject.Find("UI Root").GetComponent<GamePlayHUDScript>().CountingStart();
		}else{
			Debug.Log("Coin Cum");
		}
	}	
	
	void WatchVideo_No_Btn()
	{
		GameObject.Find("UI Root").GetComponent<GamePlayHUDScript>().PauseButton.SetActive(true);
		GameObject.Find("UI Root").GetComponent<GamePlayHUDScript>().MainMenuButton.SetActive(true);	
		m_resetTimer=9;
		GamePlayHUDScript.isGameOverCondition=1;
		PlayerPrefs.SetString("DistanceRun",m_distanceRun.ToString());
		Application.LoadLevel("GameOver");
	}
	
	private void CreateNewCellsIfNeeded(bool ForceCreate)
	{
		if(((this.m_cells.IndexOf(m_playerCell) >= this.m_cells.Count / 2) && (m_playerTimer > 0.5f)) || ForceCreate)
		{
			var countchecker=m_cells.Count;
			CreateNextCell(this.m_cells[this.m_cells.Count - 1], 0);
			for(int i = countchecker; i < this.m_cells.Count; i++)
			{
				if(FreeRunMainMenu.StartCellsStraight >= 8){
					CreateScenery(this.m_cells[i]);
					CreateObstacle(this.m_cells[i]);
				}
				CreateCellModel(this.m_cells[i]);
				if(i == (this.m_cells.Count - 1))
				{
					CreateMagnet(this.m_cells[i]);
				}
				CreateCoins(this.m_cells[i]);
				if(i==(this.m_cells.Count - 5) && PlayerPrefs.HasKey("TutorialValue"))
				{
					CreateShields(this.m_cells[i]);
				}
			}
			if(!ForceCreate)
			{
					for(int i = this.m_cells.IndexOf(this.m_playerCell);i >= 0;i--)
					{
						if(this.m_cells[i].Visited && this.m_playerCell != this.m_cells[i])
						{
						
							for(int j = this.m_cells[i].m_deco.Count - 1;j >= 0;j--)
							{
								UnityEngine.Object.Destroy(this.m_cells[i].m_deco[j]);
							}
							this.m_cells[i].m_deco.Clear();
							this.m_cells[i].m_deco.TrimExcess();
							
							for(int j = this.m_cells[i].m_coins.Count - 1;j >= 0;j--)
							{
								UnityEngine.Object.Destroy(this.m_cells[i].m_coins[j]);
							}
							this.m_cells[i].m_coins.Clear();
							this.m_cells[i].m_coins.TrimExcess();
							
							for(int j = this.m_cells[i].m_magneets.Count - 1;j >= 0;j--)
							{
								UnityEngine.Object.Destroy(this.m_cells[i].m_magneets[j]);
							}
							this.m_cells[i].m_magneets.Clear();
							this.m_cells[i].m_magneets.TrimExcess();
							
							for(int j = this.m_cells[i].m_shields.Count - 1;j >= 0;j--)
							{
								UnityEngine.Object.Destroy(this.m_cells[i].m_shields[j]);
							}
							this.m_cells[i].m_shields.Clear();
							this.m_cells[i].m_shields.TrimExcess();
							
							UnityEngine.Object.Destroy(this.m_cells[i].CellModel);
							
							this.m_cells.RemoveAt(i);
						}
					}				
			}
		}
	}
	
	private void UpdateCoins()
	{
		if(m_player == null)
		{
			return ;
		}
		for(int i = 0; i < this.m_cells.Count; i++)
		{
			var coinCount=m_cells[i].m_coins.Count;
			for(int j = coinCount - 1;j >= 0;j--)
			{
				if(Vector3.Distance(this.m_cells[i].m_coins[j].transform.position, m_player.transform.position) < 0.2f && !IsMagnetValue)
				{
					if(PlayerPrefs.HasKey("SoundButton") && PlayerPrefs.GetInt("SoundButton")==1)
					{
						AudioSource.PlayClipAtPoint(LR.CoinAudio,m_player.transform.position);
					}
					iTween.MoveTo(this.m_cells[i].m_coins[j],iTween.Hash(new object[]{"y",3f,"time",0.5f,"looptype","none","easetype","linear"}));
					UnityEngine.Object.Destroy(this.m_cells[i].m_coins[j],0.5f);
					this.m_cells[i].m_coins.RemoveAt(j);
					this.m_coinsCollected += 1f;
				}else if(IsMagnetValue && Vector3.Distance(this.m_cells[i].m_coins[j].transform.position, m_player.transform.position) < 1f)
				{
					if(PlayerPrefs.HasKey("SoundButton") && PlayerPrefs.GetInt("SoundButton")==1)
					{
						AudioSource.PlayClipAtPoint(LR.CoinAudio,m_player.transform.position);
					}
					iTween.MoveTo(this.m_cells[i].m_coins[j],new Vector3(this.m_player.transform.position.x,(this.m_cells[i].m_coins[j].transform.position.y + 0.2f),this.m_player.transform.position.z),0.1f);
					iTween.MoveTo(this.m_cells[i].m_coins[j],iTween.Hash(new object[]{"y",4f,"time",0.5f,"delay",0.1f,"looptype","none","easetype","linear"}));
					UnityEngine.Object.Destroy(this.m_cells[i].m_coins[j],0.5f);
					this.m_cells[i].m_coins.RemoveAt(j);
					this.m_coinsCollected += 1f;	
				}
			}
		}
	}
	
	private void UpdateMagneets()
	{
		if(m_player == null)
		{
			return;
		}
		for(int i = 0; i < this.m_cells.Count; i++)
		{
			var checkMagnetcount=m_cells[i].m_magneets.Count;
			for(int j = checkMagnetcount - 1;j >= 0;j--)
			{
				if(Vector3.Distance(this.m_cells[i].m_magneets[j].transform.position, m_player.transform.position) < 0.4f)
				{
					
					IsMagnetValue=true;
					isMagnetHandle=true;
					if(MagnetTime==0)
					{
						StartCoroutine("MagnetBarDecrease");
						reduceTime=1f;
						gp.MagnetPowerBar.SetActive(true);
						FreeRunMainMenu.TotalMagnets++;
						gp.MagnetPowerBar.GetComponent<UISlider>().value=1f;
					}
					
					MagnetTime+=10;
					Totaltime=MagnetTime;
					reduceTime=1f;
					UnityEngine.Object.Destroy(this.m_cells[i].m_magneets[j]);
					this.m_cells[i].m_magneets.RemoveAt(j);
					
				}
			}
		}
	}
	
	private void UpdateShields()
	{
		if(m_player == null)
		{
			return;
		}
		for(int i = 0; i < this.m_cells.Count; i++)
		{
			var checkShieldcount=m_cells[i].m_shields.Count;
			for(int j = checkShieldcount - 1;j >= 0;j--)
			{
				if(Vector3.Distance(this.m_cells[i].m_shields[j].transform.position, m_player.transform.position) < 0.32f)
				{
					IsShieldValue=true;
					if(ShieldTime==0)
					{
						StartCoroutine("ShieldBarDecrease");
						ShieldEffect.SetActive(true);
						FreeRunMainMenu.TotalShields++;
					}
					ShieldTime+=10;
					UnityEngine.Object.Destroy(this.m_cells[i].m_shields[j]);
					this.m_cells[i].m_shields.RemoveAt(j);
					
				}
			}
		}
	}
	float Totaltime=10;
	float reduceTime=1;
	IEnumerator MagnetBarDecrease()
	{
		yield return new WaitForSeconds(1f);
		if(MagnetTime>0 && GamePlayHUDScript.isGameOverCondition==0)
		{
			MagnetTime--;
			float mt=1/Totaltime;
			float previousTime=reduceTime;
			if(reduceTime>0)
			{
				reduceTime=reduceTime-mt;
			}
			gp.MagnetPowerBar.GetComponent<UISlider>().value=iTween.FloatUpdate(previousTime, reduceTime,0.2f);
			StartCoroutine("MagnetBarDecrease");
		}else if(MagnetTime==0 && GamePlayHUDScript.isGameOverCondition==0)
		{
			IsMagnetValue=false;
			isMagnetHandle=false;
			gp.MagnetPowerBar.SetActive(false);
			StopCoroutine("MagnetBarDecrease");
			reduceTime=1f;
		}else{
			IsMagnetValue=false;
			isMagnetHandle=false;
			MagnetTime=0;
			reduceTime=1f;
			StopCoroutine("MagnetBarDecrease");
			gp.MagnetPowerBar.SetActive(false);
		}
	}
	
	IEnumerator ShieldBarDecrease()
	{
		yield return new WaitForSeconds(1f);
		if(ShieldTime>0 && GamePlayHUDScript.isGameOverCondition==0)
		{
			ShieldTime--;
			StartCoroutine("ShieldBarDecrease");
		}else if(ShieldTime==0 && GamePlayHUDScript.isGameOverCondition==0)
		{
			IsShieldValue=false;
			if(m_player != null)
			{
				ShieldEffect.SetActive(false);
			}
			StopCoroutine("ShieldBarDecrease");
		}else{
			IsShieldValue=false;
			
			if(m_player != null)
			{
				ShieldEffect.SetActive(false);
			}
			StopCoroutine("ShieldBarDecrease");
		}
	}
	
	
	private void CreatePlayer()
	{
		m_player = (GameObject)Instantiate(LR.playerPrefab);
		ShieldEffect=GameObject.Find("ShieldEffectSubtleGold");
		ShieldEffect.SetActive(false);
		
		animator = m_player.GetComponent<Animator>();
		m_playerRunSpeed=m_playerRunSpeedStart;
		
		ShieldEffect.transform.localRotation=m_player.transform.rotation;
		animator.SetFloat("Speed",5.5f,0.1f,Time.deltaTime);
		
		m_playerCell = this.m_cells[0];
		m_playerDirection = FreeRunPlay.ObjectDirection.North;
		m_playerNextDirection = FreeRunPlay.ObjectDirection.North;
		m_previousCellDirection = FreeRunPlay.ObjectDirection.North;
		m_playerJump = -1f;
		m_playerYvel = 0f;
		m_playerSlide = 0f;
		m_distanceRun = 0f;
		if (this.m_coinsCollected > this.m_coinsCollectedBest)
		{
			this.m_coinsCollectedBest = this.m_coinsCollected;
		}
		this.m_coinsCollected = 0f;
		if (this.m_playerRagDoll != null)
		{
			UnityEngine.Object.Destroy(this.m_playerRagDoll);
		}
	}
	
	private void UpdatePlayer()
	{
			if(m_player == null)
			{
				Debug.Log("Game Over");
				return;
			}
	
			if (m_playerCell == null)
			{
				UnityEngine.Object.Destroy(this.m_player);
				return;
			}
			
			if(animator.GetBool("Jump"))
			{
				animator.SetBool("Jump",false);
			}
			
			if(animator.GetBool("Dive"))
			{
				animator.SetBool("Dive",false);
			}
			if(animator.GetBool("Reviving"))
			{
				animator.SetBool("Reviving",false);
			}
			if(IsShieldValue && !isPauseClick)
				m_playerNextDirection=m_playerCell.CellDirection;
			
			m_playerRunSpeed += Time.deltaTime * 0.005f;
			m_playerRunSpeed =  Mathf.Clamp(m_playerRunSpeed , 0.5f , 3f);
			if (m_playerSlide <= 0f)
			{
				this.animator.speed = 1f;
				this.animator.SetFloat("Speed", 5.5f, 0.1f, Time.deltaTime);
			}
		
			if(!IsShieldValue && !isPauseClick)
			{
				if (Input.GetKeyDown(KeyCode.LeftArrow) && (this.m_playerJump <= -1f) && (this.m_playerSlide <= 0f))
				{
					if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.North))
					{
						this.m_playerNextDirection = FreeRunPlay.ObjectDirection.West;
					}
					if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.East))
					{
						this.m_playerNextDirection = FreeRunPlay.ObjectDirection.North;
					}
					if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.South))
					{
						this.m_playerNextDirection = FreeRunPlay.ObjectDirection.East;
					}
					if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.West))
					{
						this.m_playerNextDirection = FreeRunPlay.ObjectDirection.South;
					}
				}
				if (Input.GetKeyDown(KeyCode.RightArrow) && (this.m_playerJump <= -1f) && (this.m_playerSlide <= 0f))
				{
					if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.North))
					{
						this.m_playerNextDirection = FreeRunPlay.ObjectDirection.East;
					}
					if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.East))
					{
						this.m_playerNextDirection = FreeRunPlay.ObjectDirection.South;
					}
					if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.South))
					{
						this.m_playerNextDirection = FreeRunPlay.ObjectDirection.West;
					}
					if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.West))
					{
						this.m_playerNextDirection = FreeRunPlay.ObjectDirection.North;
					}
				}
				if (Input.GetKeyDown(KeyCode.DownArrow))
				{
					this.m_playerSlide = 1f;
					this.animator.SetFloat("Speed", 0f);
					this.animator.SetBool("Jump", false);
				}
			
				if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.Space))
				{
					if (((this.m_playerJump <= -1f) && (this.m_playerSlide <= 0f)))
					{
						this.m_playerJump = 1f;
						this.m_playerYvel = 0f;
						var r = UnityEngine.Random.Range(0, 2);
						if (r == 0)
							this.animator.SetBool("Jump", true);
						else
							this.animator.SetBool("Dive", true);
					}
				}
				TouchCalculations();
			}
			if((this.m_playerJump <= -1f) && (this.m_playerSlide <= 0f))
			{
				this.animator.SetFloat("Speed", 5.5f,0.1f,Time.deltaTime);
			}
			
			if (this.m_stumble > 0f)
			{
				this.m_stumble -= Time.deltaTime * 2f;
				Camera.mainCamera.transform.Rotate(Vector3.up, UnityEngine.Random.Range(this.m_stumble * -5f, this.m_stumble * 5f));
			}
			this.m_playerTimer += Time.deltaTime * (this.m_stumble > 0f ? this.m_playerRunSpeed : this.m_playerRunSpeed);
					if (this.m_distanceRunBest < this.m_distanceRun)
					{
						this.m_distanceRunBest++;
						GamePlayHUDScript.DistanceText= this.m_distanceRunBest.ToString()+" M";
					}
				if (this.m_playerTimer >= 1f)
				{
					this.m_playerTimer = 0f;
					if (this.m_distanceRun == 0)
						m_distanceRun += 10;
					if (this.m_distanceRun%250==0)
					{
						this.m_distanceRun += 10;
						GamePlayHUDScript.DistanceText= this.m_distanceRun.ToString()+" M";
						UnityEngine.Object.FindObjectOfType<GamePlayHUDScript>().DistanceDisplay();
					} else
					{
						this.m_distanceRun += 10;
						this.m_distanceRunBest = m_distanceRun;
						GamePlayHUDScript.DistanceText= this.m_distanceRunBest.ToString()+" M";
					} 
					this.m_previousCellDirection = this.m_playerCell.CellDirection;
					switch (this.m_playerCell.CellDirection)
					{
						case FreeRunPlay.ObjectDirection.North:
							this.m_playerCell = this.m_playerCell.NeighbourN;
							break;
						case FreeRunPlay.ObjectDirection.South:
							this.m_playerCell = this.m_playerCell.NeighbourS;
							break;
						case FreeRunPlay.ObjectDirection.East:
							this.m_playerCell = this.m_playerCell.NeighbourE;
							break;
						case FreeRunPlay.ObjectDirection.West:
							this.m_playerCell = this.m_playerCell.NeighbourW;
							break;
					}
				}
				if(this.m_playerCell != null)
					this.m_playerCell.Visited = true;
				if (this.m_playerCell == null)
				{
					this.m_playerCell = this.m_cells[0];
					this.m_playerDirection = FreeRunPlay.ObjectDirection.North;
					this.m_playerNextDirection = FreeRunPlay.ObjectDirection.North;
					this.m_previousCellDirection = FreeRunPlay.ObjectDirection.North;
				}
				if(!IsShieldValue)
				{
					if (((this.m_playerCell.CellType == FreeRunPlay.ObjectType.DuckObstacle) && (this.m_playerTimer >= 0.4f)) && (this.m_playerTimer <= 0.6f))
					{
						if((this.m_playerJump > -1f) || (this.m_playerSlide <= 0f))
						{
							if((this.m_playerSlide <= 0f) && (this.m_playerJump <= -1f))
								this.m_player.transform.Translate(Vector3.up * 0.1f);
							PlayerDead(true,false,LR.fallAudio,false);
						}
					}
					if (((this.m_playerCell.CellType == FreeRunPlay.ObjectType.JumpObstacle) && (this.m_playerJump <= -1f)) && (((this.m_playerTimer >= 0.45f) && (this.m_playerTimer <= 0.55f)) && (this.m_stumble <= 0f)))
					{
						PlayerDead( true ,false,LR.fallAudio,false);
					}
					if (((this.m_playerCell.CellType == FreeRunPlay.ObjectType.LedgeLeft) && (this.m_tilt >= -0.05f)) && (((this.m_playerTimer >= 0.3f) && (this.m_playerTimer <= 0.6f)) && (this.m_playerJump <= -1f)))
					{
						PlayerDead( false ,false,LR.fallAudio,false);
					}
					if (((this.m_playerCell.CellType == FreeRunPlay.ObjectType.LedgeRight) && (this.m_tilt <= 0.05f)) && (((this.m_playerTimer >= 0.3f) && (this.m_playerTimer <= 0.6f)) && (this.m_playerJump <= -1f)))
					{
						PlayerDead( false ,false,LR.fallAudio,false);
					}
					if (((this.m_playerCell.CellType == FreeRunPlay.ObjectType.JumpGap) && (this.m_playerJump <= -1f)) && ((this.m_playerTimer > 0.3f) && (this.m_playerTimer < 0.7f)))
					{
						if (this.m_playerTimer < 0.4f) {
							PlayerDead( false ,false,LR.fallAudio,true);
						}
						if (this.m_playerTimer >= 0.4f) {
							PlayerDead( false ,false,LR.fallAudio,true);
						}
					}
				}
				if ((this.m_previousCellDirection == this.m_playerCell.CellDirection) && ((this.m_playerCell.CellDirection != this.m_playerNextDirection) && (this.m_stumble <= 0f)))
				{
					this.m_stumble = 1f;
					this.m_playerNextDirection = this.m_playerDirection;
				}
				if (((this.m_playerTimer >= 0.5f) && (this.m_previousCellDirection != this.m_playerCell.CellDirection)))
				{
					if ((this.m_playerDirection != this.m_playerNextDirection))
					{
						this.m_playerDirection = this.m_playerNextDirection;
					}
					if ((this.m_playerDirection != this.m_playerCell.CellDirection))
					{
							if (this.m_playerJump > -1f)
							{
								PlayerDead( true ,false,LR.fallAudio,false);
							} else {
								PlayerDead( false ,false,LR.fallAudio,false);
							}
					}
				}
					this.m_player.transform.rotation = Quaternion.Euler((this.m_playerSlide > 0f ? -70f : 0f), (this.m_playerDirection == FreeRunPlay.ObjectDirection.North?0:this.m_playerDirection == FreeRunPlay.ObjectDirection.South?180:this.m_playerDirection == FreeRunPlay.ObjectDirection.East?90:270), 0f);
				ShieldEffect.transform.localRotation=m_player.transform.rotation;
				Vector3 position = this.m_playerCell.CellPosition;
					float offset = m_playerTimer * m_cellSpacing - m_cellSpacing / 2f;
					switch (m_playerDirection)
					{
						case FreeRunPlay.ObjectDirection.North:
							position.z += offset;
							break;
						case FreeRunPlay.ObjectDirection.South:
							position.z -= offset;
							break;
						case FreeRunPlay.ObjectDirection.East:
							position.x += offset;
							break;
						case FreeRunPlay.ObjectDirection.West:
							position.x -= offset;
							break;
					}
				position.y = m_playerBaseHeight;
				if (this.m_playerJump > -1f)
				{
					this.m_playerJump -= Time.deltaTime * (m_playerRunSpeed * 3.5f);
					this.m_playerYvel += this.m_playerJump;
					position.y += this.m_playerYvel * 0.05f;
				}
				if (this.m_playerSlide > 0f)
				{
					this.m_playerSlide -= Time.deltaTime * (m_playerRunSpeed * 1.5f);
				}
				m_player.transform.position = position;
				if(!isPauseClick)
				{
					this.m_tilt += Input.acceleration.x * 0.5f;
					this.m_tilt = Mathf.Clamp(this.m_tilt, -0.35f, 0.35f);
					this.m_tilt = Mathf.Lerp(this.m_tilt, 0f, Time.deltaTime * 2f);
					this.m_player.transform.Translate((Vector3.right * m_tilt));
				}
				this.ShieldEffect.transform.localRotation=m_player.transform.rotation;
	}
	private void DestroyAllCells()
	{
		for(int i = this.m_cells.Count - 1;i >= 0;i--)
		{
			if(this.m_cells[i].m_deco.Count > 0)
			{
				for(int j = this.m_cells[i].m_deco.Count - 1;j >= 0;j--)
				{
					UnityEngine.Object.Destroy(this.m_cells[i].m_deco[j]);
				}
				this.m_cells[i].m_deco.Clear();
				this.m_cells[i].m_deco.TrimExcess();
			}
			
			if(this.m_cells[i].m_coins.Count > 0)
			{
				for(int j=this.m_cells[i].m_coins.Count - 1;j >= 0;j--)
				{
					UnityEngine.Object.Destroy(this.m_cells[i].m_coins[j]);
				}
				this.m_cells[i].m_coins.Clear();
				this.m_cells[i].m_coins.TrimExcess();
			}
			
			if(this.m_cells[i].m_magneets.Count > 0)
			{
				for(int j = this.m_cells[i].m_magneets.Count - 1;j >= 0;j--)
				{
					UnityEngine.Object.Destroy(this.m_cells[i].m_magneets[j]);
				}
				this.m_cells[i].m_magneets.Clear();
				this.m_cells[i].m_magneets.TrimExcess();
			}
			
			if(this.m_cells[i].m_shields.Count > 0)
			{
				for(int j = this.m_cells[i].m_shields.Count - 1;j >= 0;j--)
				{
					UnityEngine.Object.Destroy(this.m_cells[i].m_shields[j]);
				}
				this.m_cells[i].m_shields.Clear();
				this.m_cells[i].m_shields.TrimExcess();
			}
		
			UnityEngine.Object.Destroy(this.m_cells[i].CellModel);
			this.m_cells.RemoveAt(i);
		}
		this.m_cells.Clear();
		this.m_cells.TrimExcess();
		this.m_cells = new List<FreeRunPlay.CellInfo>();
	}
	
	private void CreateCells()
	{
		FreeRunPlay.CellInfo firstCell = new FreeRunPlay.CellInfo(Vector3.zero, FreeRunPlay.ObjectDirection.North, FreeRunPlay.ObjectType.Run);
		firstCell.CellPosition.y = m_tileBaseHeightStone;
		this.m_cells.Add(firstCell);
		
		GameObject tile = (GameObject)Instantiate(LR.Stone_ITile,firstCell.CellPosition,Quaternion.identity);
		tile.transform.parent = base.transform;
		firstCell.CellModel = tile;
		this.CreateNewCellsIfNeeded(true);
	}
	
	private void CreateObstacle(FreeRunPlay.CellInfo cell)
	{
		int index = this.m_cells.IndexOf(cell);
		
		if(index % 2 != 0)
		{
			return;
		}
		
		if(cell.CellType == FreeRunPlay.ObjectType.Run)
		{
			if(cell.CellDirection == FreeRunPlay.ObjectDirection.North || cell.CellDirection == FreeRunPlay.ObjectDirection.South)
			{
				if(cell.NeighbourN != null && cell.NeighbourS != null)
				{		
					if((cell.NeighbourN.CellDirection == cell.CellDirection && cell.NeighbourS.CellDirection == cell.CellDirection) && UnityEngine.Random.Range(0f,1f) > 0.1f)
					{	
						switch(UnityEngine.Random.Range(0,4))
						{
							case 0:
							{
							cell.CellType = FreeRunPlay.ObjectType.JumpGap;
							if(UnityEngine.Random.Range(0f,1f) > 0.5f)
							{
								for(int i = index + 1; i < this.m_cells.Count; i++)
								{
									FreeRunPlay.CellInfo cellInfo = this.m_cells[i];
								
					                cellInfo.CellTheme=(cellInfo.CellTheme==ObjectTheme.Stone)? ObjectTheme.Bridge:ObjectTheme.Stone;
									
					                cellInfo.CellPosition.y = (cellInfo.CellTheme==ObjectTheme.Stone)?m_tileBaseHeightStone:m_tileBaseHeightBridge;
									this.m_cells[i] = cellInfo;
								}
							}
							break;
							}
						case 1:
							cell.CellType = (UnityEngine.Random.Range(0f,1f) >= 0.5f ? FreeRunPlay.ObjectType.LedgeLeft : FreeRunPlay.ObjectType.LedgeRight);
							break;
						case 2:
							cell.CellType = FreeRunPlay.ObjectType.JumpObstacle;
							cell.CellPosition.y = (cell.CellTheme==ObjectTheme.Stone)?m_tileBaseHeightStone:m_tileBaseHeightBridge;
							break;
						case 3:
							cell.CellType = FreeRunPlay.ObjectType.DuckObstacle;
							cell.CellPosition.y = (cell.CellTheme==ObjectTheme.Stone)?m_tileBaseHeightStone:m_tileBaseHeightBridge;
							break;
						}
					}
				}
			}
			
			if(cell.CellDirection == FreeRunPlay.ObjectDirection.East || cell.CellDirection == FreeRunPlay.ObjectDirection.West)
			{
				if(cell.NeighbourE != null && cell.NeighbourW != null)
				{
					if((cell.NeighbourE.CellDirection == cell.CellDirection && cell.NeighbourW.CellDirection == cell.CellDirection) && UnityEngine.Random.Range(0f,1f) > 0.1f)
					{
						switch(UnityEngine.Random.Range(0,4))
						{
						case 0:
							cell.CellType = FreeRunPlay.ObjectType.JumpGap;
							
							if(UnityEngine.Random.Range(0f,1f) > 0.5f)
							{
								for(int i = index + 1; i < this.m_cells.Count; i++)
								{
									FreeRunPlay.CellInfo cellInfo = this.m_cells[i];
								
					                cellInfo.CellTheme=(cellInfo.CellTheme==ObjectTheme.Stone)? ObjectTheme.Bridge:ObjectTheme.Stone;
				                    cellInfo.CellPosition.y = (cellInfo.CellTheme==ObjectTheme.Stone)?m_tileBaseHeightStone:m_tileBaseHeightBridge;
				                    cellInfo.CellTheme=ObjectTheme.Stone;
				                    
				                    this.m_cells[i] = cellInfo;
								}
							}
							break;
						case 1:
							cell.CellType = (UnityEngine.Random.Range(0f,1f) >= 0.5f ? FreeRunPlay.ObjectType.LedgeLeft : FreeRunPlay.ObjectType.LedgeRight);
							break;
						case 2:
							cell.CellType = FreeRunPlay.ObjectType.JumpObstacle;
							cell.CellPosition.y = (cell.CellTheme==ObjectTheme.Stone)?m_tileBaseHeightStone:m_tileBaseHeightBridge;
							break;
						case 3:
							cell.CellType = FreeRunPlay.ObjectType.DuckObstacle;
							cell.CellPosition.y =  (cell.CellTheme==ObjectTheme.Stone)?m_tileBaseHeightStone:m_tileBaseHeightBridge;
							break;
						}
					}
				}
			}
		}
	}
	
	private void CreateScenery(FreeRunPlay.CellInfo cell)
	{
		if(this.m_cells.IndexOf(cell) == this.m_cells.Count - 1)
		{
			return;
		}
		if(UnityEngine.Random.Range(0f,1f) > 0.25f)
		{
			Quaternion quaternion = Quaternion.identity;
			if((cell.CellDirection == FreeRunPlay.ObjectDirection.North || cell.CellDirection == FreeRunPlay.ObjectDirection.South))
			{
				quaternion = Quaternion.Euler(0f,0f,0f);
			}
			if(cell.CellDirection == FreeRunPlay.ObjectDirection.East || cell.CellDirection == FreeRunPlay.ObjectDirection.West)
			{
				quaternion = Quaternion.Euler(0f,90f,0f);
			}
			bool canCreateArch = true;
			switch(cell.CellDirection)
			{
			case FreeRunPlay.ObjectDirection.North:
				if(cell.NeighbourS != null)
				{
					canCreateArch = true;
				}
				if(cell.NeighbourW != null)
				{
					canCreateArch = false;
				}
				if(cell.NeighbourE != null)
				{
					canCreateArch = false;
				}
				break;
			case FreeRunPlay.ObjectDirection.East:
				if(cell.NeighbourW != null)
				{
					canCreateArch = true;
				}
				if(cell.NeighbourS != null)
				{
					canCreateArch = false;
				}
				
				break;
			case FreeRunPlay.ObjectDirection.West:
				if(cell.NeighbourE != null)
				{
					canCreateArch = true;
				}
				if(cell.NeighbourS != null)
				{
					canCreateArch = false;
				}
				if(cell.NeighbourN != null)
				{
					canCreateArch = false;
				}
				break;
			}
			Vector3 pos = cell.CellPosition;
			if(cell.CellTheme == FreeRunPlay.ObjectTheme.Bridge)
			{
				pos.y=this.m_tileBaseHeightStone;
			}
			if (canCreateArch)
			{
				GameObject arch = (GameObject)Instantiate(LR.Arch,pos,quaternion);
				cell.m_deco.Add(arch);
			}
		}
	}
	
	private void CreateMagnet(FreeRunPlay.CellInfo cell)
	{
		if(UnityEngine.Random.Range(0f,1f) > 0.5f && (this.m_cells.IndexOf(cell) > 2 && cell.CellType == FreeRunPlay.ObjectType.Run))
		{
			if(!this.isCornerCell(cell))
			{
				GameObject magnet=null;
				if((cell.CellDirection == FreeRunPlay.ObjectDirection.North || cell.CellDirection == FreeRunPlay.ObjectDirection.South))
				{
				    magnet= (GameObject)Instantiate(LR.Magnet, cell.CellPosition + Vector3.up * (cell.CellTheme==ObjectTheme.Stone?1.1f:1.1f), Quaternion.Euler(0f,0f,0f));
				}
				else
				{
					magnet= (GameObject)Instantiate(LR.Magnet, cell.CellPosition + Vector3.up * (cell.CellTheme==ObjectTheme.Stone?1.1f:1.1f), Quaternion.Euler(0f,270f,0f));
				}
				
				cell.m_magneets.Add(magnet);
			}
		}
	}
	
	private void CreateShields(FreeRunPlay.CellInfo cell)
	{
		if(UnityEngine.Random.Range(0f,1f) > 0.5f && (this.m_cells.IndexOf(cell) > 2 && cell.CellType == FreeRunPlay.ObjectType.Run))
		{
			if(!this.isCornerCell(cell))
			{
				GameObject shield=null;
				if((cell.CellDirection == FreeRunPlay.ObjectDirection.North || cell.CellDirection == FreeRunPlay.ObjectDirection.South))
				{
					shield = (GameObject)Instantiate(LR.Shield, cell.CellPosition + Vector3.up * (cell.CellTheme==ObjectTheme.Stone?1f:1f), Quaternion.identity);
				}
				else
				{
					shield= (GameObject)Instantiate(LR.Shield, cell.CellPosition + Vector3.up * (cell.CellTheme==ObjectTheme.Stone?1f:1f), Quaternion.Euler(0f,90f,0f));
				}
				
				cell.m_shields.Add(shield);
			}
		}
	}

	private void CreateCoins(FreeRunPlay.CellInfo cell)
	{
			if(UnityEngine.Random.Range(0f,1f) > 0.25f)
			{
				float lane = UnityEngine.Random.Range(-1,2);
				if(cell.CellType == FreeRunPlay.ObjectType.LedgeLeft && cell.CellDirection == FreeRunPlay.ObjectDirection.North)
				{
					lane = -1f;
				}
				if(cell.CellType == FreeRunPlay.ObjectType.LedgeRight && cell.CellDirection == FreeRunPlay.ObjectDirection.North)
				{
					lane = 1f;
				}
				if(cell.CellType == FreeRunPlay.ObjectType.LedgeLeft && cell.CellDirection == FreeRunPlay.ObjectDirection.East)
				{
					lane = 1f;
				}
				if(cell.CellType == FreeRunPlay.ObjectType.LedgeRight && cell.CellDirection == FreeRunPlay.ObjectDirection.East)
				{
					lane = -1f;
				}
				Vector3 edgePush = Vector3.zero;
				if(cell.CellDirection == FreeRunPlay.ObjectDirection.North || cell.CellDirection == FreeRunPlay.ObjectDirection.South)
				{
					edgePush.x = lane * 0.3f;
				}
				if(cell.CellDirection == FreeRunPlay.ObjectDirection.East || cell.CellDirection == FreeRunPlay.ObjectDirection.West)
				{
					edgePush.z = lane * 0.3f;
				}
				for(float i = 0.5f; i < 1f; i += 0.1f)
				{
					Vector3 position = cell.CellPosition;
					position.y = this.m_coinHeight;
					float offset = i * this.m_cellSpacing - this.m_cellSpacing / 2f;
					switch(cell.CellDirection)
					{
					case FreeRunPlay.ObjectDirection.North:
						position.z += offset;
						break;
					case FreeRunPlay.ObjectDirection.South:
						position.z -= offset;
						break;
					case FreeRunPlay.ObjectDirection.East:
						position.x += offset;
						break;
					case FreeRunPlay.ObjectDirection.West:
						position.x -= offset;
						break;
					}
					if(cell.CellType == FreeRunPlay.ObjectType.JumpGap || cell.CellType == FreeRunPlay.ObjectType.JumpObstacle)
					{
						position.y += 0.5f + Mathf.Sin(i * 10f) * 0.1f;
						if(cell.CellDirection == FreeRunPlay.ObjectDirection.North)
						{
							position.z -= this.m_cellSpacing / 5f;
						}
						if(cell.CellDirection == FreeRunPlay.ObjectDirection.East)
						{
							position.x -= this.m_cellSpacing / 5f;
						}
					}
					
					GameObject coin = (GameObject)Instantiate(LR.GoldCoin,position + edgePush,Quaternion.Euler(90f,360/(i+0.5f),0f));
					if(m_distanceRun < 1000){
							coin.renderer.material.mainTexture = LR.YellowTexture;
					}else if(m_distanceRun >= 1000 && m_distanceRun < 2000) {
						if(CoinValue<1)
						{
							CoinValue++;
						}else{
							CoinValue=0;
						}
						coin.renderer.material.mainTexture=(CoinValue == 0)?LR.YellowTexture:LR.RedTexture;
						
					}else if(m_distanceRun >= 2000){
						if(CoinValue<2)
						{
							CoinValue++;
						}else{
							CoinValue=0;
						}
						if(CoinValue==0)
							coin.renderer.material.mainTexture = LR.YellowTexture;
						else if(CoinValue==1)
							coin.renderer.material.mainTexture = LR.RedTexture;
						else
							coin.renderer.material.mainTexture = LR.BlueTexture;
					}
					cell.m_coins.Add(coin);
				}
			}
	}
	int CoinValue=0;
	private bool CreateNextCell(FreeRunPlay.CellInfo previous, int cellCount)
	{
		if (cellCount == m_maxCells)
		{
			return false;
		}
		FreeRunPlay.CellInfo cellInfo = new FreeRunPlay.CellInfo(Vector3.zero, FreeRunPlay.ObjectDirection.North, FreeRunPlay.ObjectType.Run);
		Vector3 cellPosition = previous.CellPosition;
		cellPosition.y = cellInfo.CellTheme==ObjectTheme.Stone?m_tileBaseHeightStone:m_tileBaseHeightBridge;
		switch(previous.CellDirection)
		{
		case FreeRunPlay.ObjectDirection.North:
			cellPosition.z += this.m_cellSpacing;
			break;
		case FreeRunPlay.ObjectDirection.South:
			cellPosition.z -= this.m_cellSpacing;
			break;
		case FreeRunPlay.ObjectDirection.East:
			cellPosition.x += this.m_cellSpacing;
			break;
		case FreeRunPlay.ObjectDirection.West:
			cellPosition.x -= this.m_cellSpacing;
			break;
		}
		cellInfo.CellPosition = cellPosition;
		cellInfo.CellDirection = previous.CellDirection;
		if(FreeRunMainMenu.StartCellsStraight >= 8)
		{
			bool turn;
			if (cellCount > 2)
			{
				turn = (UnityEngine.Random.Range(0f, 1f) > 0.65f);
			} else
			{
				turn = false;
			}
			if (turn)
			{
				float turnDir = (m_lastTurnDir < 0f ? -0.5f : 0.5f);
				this.m_lastTurnDir *= -1f;
				switch(cellInfo.CellDirection)
				{
				case FreeRunPlay.ObjectDirection.North:
					cellInfo.CellDirection = (turnDir < 0f ? FreeRunPlay.ObjectDirection.West : FreeRunPlay.ObjectDirection.East);
					break;
				case FreeRunPlay.ObjectDirection.South:
					cellInfo.CellDirection = (turnDir < 0f ? FreeRunPlay.ObjectDirection.East : FreeRunPlay.ObjectDirection.West);
					break;
				case FreeRunPlay.ObjectDirection.East:
					cellInfo.CellDirection = (turnDir < 0f ? FreeRunPlay.ObjectDirection.North : FreeRunPlay.ObjectDirection.South);
					break;
				case FreeRunPlay.ObjectDirection.West:
					cellInfo.CellDirection = (turnDir < 0f ? FreeRunPlay.ObjectDirection.South : FreeRunPlay.ObjectDirection.North);
					break;
				}
			}
		}
		if(previous.CellDirection == FreeRunPlay.ObjectDirection.North)
		{
			previous.NeighbourN = cellInfo;
			cellInfo.NeighbourS = previous;
		}
		if(previous.CellDirection == FreeRunPlay.ObjectDirection.South)
		{
			previous.NeighbourS = cellInfo;
			cellInfo.NeighbourN = previous;
		}
		if(previous.CellDirection == FreeRunPlay.ObjectDirection.East)
		{
			previous.NeighbourE = cellInfo;
			cellInfo.NeighbourW = previous;
		}
		if(previous.CellDirection == FreeRunPlay.ObjectDirection.West)
		{
			previous.NeighbourW = cellInfo;
			cellInfo.NeighbourE = previous;
		}
		this.m_cells.Add(cellInfo);
		this.CreateNextCell(cellInfo, cellCount + 1);
		return true;
	}
	
	private void CreateCellModel(FreeRunPlay.CellInfo cell)
	{
		GameObject go = null;
		Quaternion quartenion = Quaternion.identity;
		switch(cell.CellType)
		{
			case FreeRunPlay.ObjectType.JumpObstacle:
				if(!onceinjump){
					onceinjump = true;
					TutorialArray.Add(1);
				}
					
				if(cell.CellTheme == ObjectTheme.Stone)
					go = LR.Stone_ITile_ObstacleJump;
				
				if(cell.CellTheme == ObjectTheme.Bridge)
				{
					var r=UnityEngine.Random.Range(0,3);
					if(r == 0)
						go = LR.Bridge_ITile_ObstacleJump;
					else if(r == 1)
						go = LR.Bridge_ITile_ObstacleJump_Roller;
					else if(r == 2)
						go = LR.Bridge_ITile_ObstacleJump_Wire;
				}
			
				if(cell.CellDirection == FreeRunPlay.ObjectDirection.North || cell.CellDirection == FreeRunPlay.ObjectDirection.South)
				{
					quartenion = Quaternion.Euler(0f,0f,0f);
				}
				if(cell.CellDirection == FreeRunPlay.ObjectDirection.East || cell.CellDirection == FreeRunPlay.ObjectDirection.West)
				{
					quartenion = Quaternion.Euler(0f,90f,0f);
				}
			break;
			
			case FreeRunPlay.ObjectType.DuckObstacle:
				if(!onceinduck){
					onceinduck = true;
					TutorialArray.Add(2);
				}
					
				if(cell.CellTheme == ObjectTheme.Stone)
					go = LR.Stone_ITile_ObstacleDuck;
				
				if(cell.CellTheme == ObjectTheme.Bridge)
				{
					var r=UnityEngine.Random.Range(0,2);
					if(r == 0)
					{
						go = LR.Bridge_ITile_ObstacleDuck;
						if(cell.CellTheme == ObjectTheme.Bridge)
						{
							m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
						}
					}else if(r == 1)
					{
						go = LR.Bridge_ITile_ObstacleDuck_Fire;
						if(cell.CellTheme == ObjectTheme.Bridge)
						{
							m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightBridge;
						}
					}
				}
						
				if(cell.CellDirection == FreeRunPlay.ObjectDirection.North || cell.CellDirection == FreeRunPlay.ObjectDirection.South)
				{
					quartenion = Quaternion.Euler(0f,0f,0f);
				}
				if(cell.CellDirection == FreeRunPlay.ObjectDirection.East || cell.CellDirection == FreeRunPlay.ObjectDirection.West)
				{
					quartenion = Quaternion.Euler(0f,90f,0f);
				}
			break;
			
			case FreeRunPlay.ObjectType.LedgeLeft:
				switch(cell.CellDirection)
				{
				case FreeRunPlay.ObjectDirection.North:
					switch(cell.CellTheme)
					{
						case FreeRunPlay.ObjectTheme.Stone:
							var r=UnityEngine.Random.Range(0,2);
							if(r == 0)
							{
								go = LR.Stone_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,0f,0f);
								
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}else if(r == 1)
							{
								go = LR.Stone_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,0f,0f);
								
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}
						break;
						
						case FreeRunPlay.ObjectTheme.Bridge:
							var r1=UnityEngine.Random.Range(0,2);
							if(r1 == 0)
							{
								go = LR.Bridge_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,0f,0f);
							}
							else if(r1 == 1)
							{
								go = LR.Bridge_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,0f,0f);
								
							}
						break;
					}
					break;
					
				case FreeRunPlay.ObjectDirection.South:
					switch(cell.CellTheme)
					{
						case FreeRunPlay.ObjectTheme.Stone:
							var r=UnityEngine.Random.Range(0,2);
							if(r == 0)
							{
								go = LR.Stone_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,180f,0f);
								
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}else if(r == 1)
							{
								go = LR.Stone_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,180f,0f);
								
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}
						break;
						
						case FreeRunPlay.ObjectTheme.Bridge:
							var r1=UnityEngine.Random.Range(0,2);
							if(r1 == 0)
							{
								go = LR.Bridge_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,180f,0f);
							}
							else if(r1 == 1)
							{
								go = LR.Bridge_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,180f,0f);
							}
						break;
					}
					break;
					
				case FreeRunPlay.ObjectDirection.East:
					switch(cell.CellTheme)
					{
						case FreeRunPlay.ObjectTheme.Stone:
							var r=UnityEngine.Random.Range(0,2);
							if(r == 0)
							{
								go = LR.Stone_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,90f,0f);
								
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}else if(r == 1)
							{
								go = LR.Stone_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,90f,0f);
								
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}
						break;
						
						case FreeRunPlay.ObjectTheme.Bridge:
							var r1=UnityEngine.Random.Range(0,2);
							if(r1 == 0)
							{
								go = LR.Bridge_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,90f,0f);
							}
							else if(r1 == 1)
							{
								go = LR.Bridge_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,90f,0f);
							}
						break;
					}
					break;
					
				case FreeRunPlay.ObjectDirection.West:
					switch(cell.CellTheme)
					{
						case FreeRunPlay.ObjectTheme.Stone:
							var r=UnityEngine.Random.Range(0,2);
							if(r == 0)
							{
								go = LR.Stone_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,270f,0f);
							
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}else if(r == 1)
							{
								go = LR.Stone_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,270f,0f);
							
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}
						break;
						
						case FreeRunPlay.ObjectTheme.Bridge:
							var r1=UnityEngine.Random.Range(0,2);
							if(r1 == 0)
							{
								go = LR.Bridge_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,270f,0f);
							}
							else if(r1 == 1)
							{
								go = LR.Bridge_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,270f,0f);
							}
						break;
					}
					break;
				}
			break;
			
			case FreeRunPlay.ObjectType.LedgeRight:
				switch(cell.CellDirection)
				{
				case FreeRunPlay.ObjectDirection.North:
					switch(cell.CellTheme)
					{
						case FreeRunPlay.ObjectTheme.Stone:
							var r=UnityEngine.Random.Range(0,2);
							if(r == 0)
							{
								go = LR.Stone_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,180f,0f);
							
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}else if(r == 1)
							{
								go = LR.Stone_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,180f,0f);
							
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}
						break;
						
						case FreeRunPlay.ObjectTheme.Bridge:
							var r1=UnityEngine.Random.Range(0,2);
							if(r1 == 0)
							{
								go = LR.Bridge_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,180f,0f);
							}
							else if(r1 == 1)
							{
								go = LR.Bridge_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,180f,0f);
							}
						break;
					}
					break;
					
				case FreeRunPlay.ObjectDirection.South:
					switch(cell.CellTheme)
					{
						case FreeRunPlay.ObjectTheme.Stone:
							var r=UnityEngine.Random.Range(0,2);
							if(r == 0)
							{
								go = LR.Stone_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,0f,0f);
								
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}else if(r == 1)
							{
								go = LR.Stone_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,0f,0f);
							
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}
						break;
						
						case FreeRunPlay.ObjectTheme.Bridge:
							var r1=UnityEngine.Random.Range(0,2);
							if(r1 == 0)
							{
								go = LR.Bridge_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,0f,0f);
							}
							else if(r1 == 1)
							{
								go = LR.Bridge_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,0f,0f);
							}
						break;
					}
					break;
					
				case FreeRunPlay.ObjectDirection.East:
					switch(cell.CellTheme)
					{
						case FreeRunPlay.ObjectTheme.Stone:
							var r=UnityEngine.Random.Range(0,2);
							if(r == 0)
							{
								go = LR.Stone_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,270f,0f);
							
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}else if(r == 1)
							{
								go = LR.Stone_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,270f,0f);
							
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}
						break;
						
						case FreeRunPlay.ObjectTheme.Bridge:
							var r1=UnityEngine.Random.Range(0,2);
							if(r1 == 0)
							{
								go = LR.Bridge_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,270f,0f);
							}
							else if(r1 == 1)
							{
								go = LR.Bridge_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,270f,0f);
							}
						break;
					}
					break;
					
				case FreeRunPlay.ObjectDirection.West:
					switch(cell.CellTheme)
					{
						case FreeRunPlay.ObjectTheme.Stone:
							var r=UnityEngine.Random.Range(0,2);
							if(r == 0)
							{
								go = LR.Stone_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,90f,0f);
							
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}else if(r == 1)
							{
								go = LR.Stone_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,90f,0f);
							
								if(cell.CellTheme == ObjectTheme.Stone)
								{
									m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
								}
							}
						break;
						
						case FreeRunPlay.ObjectTheme.Bridge:
							var r1=UnityEngine.Random.Range(0,2);
							if(r1 == 0)
							{
								go = LR.Bridge_ITileBrokenHalf;
								quartenion = Quaternion.Euler(0f,90f,0f);
							}
							else if(r1 == 1)
							{
								go = LR.Bridge_ITile_BrokenHalf_Crates;
								quartenion = Quaternion.Euler(0f,90f,0f);
							}
						break;
					}
					break;
				}
			break;
			
			case FreeRunPlay.ObjectType.JumpGap:
				if(!onceinjump){
					onceinjump = true;
					TutorialArray.Add(1);
				}
					
				switch(cell.CellDirection)
				{
				case FreeRunPlay.ObjectDirection.North:
					switch(cell.CellTheme)
					{
						case FreeRunPlay.ObjectTheme.Stone:
							if(cell.NeighbourN.CellTheme == ObjectTheme.Stone)
							{
								var r=UnityEngine.Random.Range(0,2);
								if(r == 0)
								{
									go = LR.Stone_ITileBroken;
									quartenion = Quaternion.Euler(0f,0f,0f);
								
									if(cell.CellTheme == ObjectTheme.Stone)
									{
										m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
									}
								}else if(r == 1)
								{
									
									go = LR.Stone_ITile_Broken_Roller;
									quartenion = Quaternion.Euler(0f,0f,0f);
								
									if(cell.CellTheme == ObjectTheme.Stone)
									{
										m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
									}
								}
							}
							if(cell.NeighbourN.CellTheme == ObjectTheme.Bridge)
							{
								go = LR.Bridge2Stone_ITile;
								quartenion = Quaternion.Euler(0f,0f,0f);
							
							}
						break;
						
						case FreeRunPlay.ObjectTheme.Bridge:
							if(cell.NeighbourN.CellTheme == ObjectTheme.Bridge)
							{
								go = LR.Bridge_ITileBroken;
								quartenion = Quaternion.Euler(0f,0f,0f);
							}
							
							if(cell.NeighbourN.CellTheme == ObjectTheme.Stone)
							{
								go = LR.Bridge2Stone_ITile;
								quartenion = Quaternion.Euler(0f,180f,0f);
								m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
							}
						break;
					}
					break;
					
				case FreeRunPlay.ObjectDirection.South:
					switch(cell.CellTheme)
					{
						case FreeRunPlay.ObjectTheme.Stone:
							if(cell.NeighbourS.CellTheme == ObjectTheme.Stone)
							{
								var r=UnityEngine.Random.Range(0,2);
								if(r == 0)
								{
									go = LR.Stone_ITileBroken;
									quartenion = Quaternion.Euler(0f,180f,0f);
								
									if(cell.CellTheme == ObjectTheme.Stone)
									{
										m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
									}
								}else if(r == 1)
								{
									
									go = LR.Stone_ITile_Broken_Roller;
									quartenion = Quaternion.Euler(0f,180f,0f);
								
									if(cell.CellTheme == ObjectTheme.Stone)
									{
										m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
									}
								}
							}
							if(cell.NeighbourS.CellTheme == ObjectTheme.Bridge)
							{
								go = LR.Bridge2Stone_ITile;
								quartenion = Quaternion.Euler(0f,180f,0f);
							
							}
						break;
						
						case FreeRunPlay.ObjectTheme.Bridge:
							if(cell.NeighbourS.CellTheme == ObjectTheme.Bridge)
							{
								go = LR.Bridge_ITileBroken;
								quartenion = Quaternion.Euler(0f,180f,0f);
							}
							
							if(cell.NeighbourS.CellTheme == ObjectTheme.Stone)
							{
								go = LR.Bridge2Stone_ITile;
								quartenion = Quaternion.Euler(0f,0f,0f);
								m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
							}
						break;
					}
					break;
					
				case FreeRunPlay.ObjectDirection.East:
					switch(cell.CellTheme)
					{
						case FreeRunPlay.ObjectTheme.Stone:
							if(cell.NeighbourE.CellTheme == ObjectTheme.Stone)
							{
								var r=UnityEngine.Random.Range(0,2);
								if(r == 0)
								{
									go = LR.Stone_ITileBroken;
									quartenion = Quaternion.Euler(0f,90f,0f);
								
									if(cell.CellTheme == ObjectTheme.Stone)
									{
										m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
									}
								}else if(r == 1)
								{
									
									go = LR.Stone_ITile_Broken_Roller;
									quartenion = Quaternion.Euler(0f,90f,0f);
								
									if(cell.CellTheme == ObjectTheme.Stone)
									{
										m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
									}
								}
							}
							if(cell.NeighbourE.CellTheme == ObjectTheme.Bridge)
							{
								go = LR.Bridge2Stone_ITile;
								quartenion = Quaternion.Euler(0f,90f,0f);
							}
						break;
						
						case FreeRunPlay.ObjectTheme.Bridge:
							if(cell.NeighbourE.CellTheme == ObjectTheme.Bridge)
							{
								go = LR.Bridge_ITileBroken;
								quartenion = Quaternion.Euler(0f,90f,0f);
							}
							
							if(cell.NeighbourE.CellTheme == ObjectTheme.Stone)
							{
								go = LR.Bridge2Stone_ITile;
								quartenion = Quaternion.Euler(0f,270f,0f);
								m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
							}
						break;
					}
					break;
					
				case FreeRunPlay.ObjectDirection.West:
					switch(cell.CellTheme)
					{
						case FreeRunPlay.ObjectTheme.Stone:
							if(cell.NeighbourW.CellTheme == ObjectTheme.Stone)
							{
								var r=UnityEngine.Random.Range(0,2);
								if(r == 0)
								{
									go = LR.Stone_ITileBroken;
									quartenion = Quaternion.Euler(0f,270f,0f);
								
									if(cell.CellTheme == ObjectTheme.Stone)
									{
										m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
									}
								}else if(r == 1)
								{
									
									go = LR.Stone_ITile_Broken_Roller;
									quartenion = Quaternion.Euler(0f,270f,0f);
								
									if(cell.CellTheme == ObjectTheme.Stone)
									{
										m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
									}
								}
							}
							if(cell.NeighbourW.CellTheme == ObjectTheme.Bridge)
							{
								go = LR.Bridge2Stone_ITile;
								quartenion = Quaternion.Euler(0f,270f,0f);
							
							}
						break;
						
						case FreeRunPlay.ObjectTheme.Bridge:
							
							if(cell.NeighbourW.CellTheme == ObjectTheme.Bridge)
							{
								go = LR.Bridge_ITileBroken;
								quartenion = Quaternion.Euler(0f,270f,0f);
							}
							
							if(cell.NeighbourW.CellTheme == ObjectTheme.Stone)
							{
								go = LR.Bridge2Stone_ITile;
								quartenion = Quaternion.Euler(0f,90f,0f);
								m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
							}
						break;
						
						
					}
					break;
				}
			break;
			
			case FreeRunPlay.ObjectType.Run:
				switch(cell.CellDirection)
				{
				case FreeRunPlay.ObjectDirection.North:
					if(cell.NeighbourS != null)
					{
						go = cell.CellTheme == ObjectTheme.Stone?LR.Stone_ITile:LR.Bridge_ITile;
						quartenion = Quaternion.Euler(0f,0f,0f);
						if(cell.CellTheme == ObjectTheme.Stone)
						{
							m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
						}
						cell.CellShapeDirection=ObjectShapeDirection.MiddleLTile;
					}
					if(cell.NeighbourW != null){
						if(!onceinleft)
						{
							onceinleft = true;
							TutorialArray.Add(3);
							cell.CellShapeDirection=ObjectShapeDirection.LeftLTile;
						}else{
							cell.CellShapeDirection=ObjectShapeDirection.MiddleLTile;
						}
						go = cell.CellTheme == ObjectTheme.Stone?LR.Stone_LTile:LR.Bridge_LTile;
						quartenion = Quaternion.Euler(0f,270f,0f);
						if(cell.CellTheme == ObjectTheme.Stone)
						{
							m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
						}
					}
					if(cell.NeighbourE != null)
					{
						if(!onceinleft)
						{
							onceinleft = true;
							TutorialArray.Add(3);
							cell.CellShapeDirection=ObjectShapeDirection.LeftLTile;
						}else{
							cell.CellShapeDirection=ObjectShapeDirection.MiddleLTile;
						}
						go = cell.CellTheme == ObjectTheme.Stone?LR.Stone_LTile:LR.Bridge_LTile;
						quartenion = Quaternion.Euler(0f,0f,0f);
						if(cell.CellTheme == ObjectTheme.Stone)
						{
							m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
						}
					}
					break;
				case FreeRunPlay.ObjectDirection.East:
					if(cell.NeighbourW != null){
						if(!onceinleft)
						{
							onceinleft = true;
							TutorialArray.Add(3);
							cell.CellShapeDirection=ObjectShapeDirection.LeftLTile;
						}else{
							cell.CellShapeDirection=ObjectShapeDirection.MiddleLTile;
						}
						go = cell.CellTheme == ObjectTheme.Stone?LR.Stone_ITile:LR.Bridge_ITile;
						quartenion = Quaternion.Euler(0f,90f,0f);
						if(cell.CellTheme == ObjectTheme.Stone)
						{
							m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
						}
					}
					if(cell.NeighbourS != null)
					{
						if(!onceinleft)
						{
							onceinleft = true;
							TutorialArray.Add(3);
							cell.CellShapeDirection=ObjectShapeDirection.LeftLTile;
						}else{
							cell.CellShapeDirection=ObjectShapeDirection.MiddleLTile;
						}
						go = cell.CellTheme == ObjectTheme.Stone?LR.Stone_LTile:LR.Bridge_LTile;
						quartenion = Quaternion.Euler(0f,90f,0f);
						if(cell.CellTheme == ObjectTheme.Stone)
						{
						m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
						}
					}
					break;
				case FreeRunPlay.ObjectDirection.West:
					if(cell.NeighbourE != null)
					{
						go = cell.CellTheme == ObjectTheme.Stone?LR.Stone_ITile:LR.Bridge_ITile;
						quartenion = Quaternion.Euler(0f,270f,0f);
						if(cell.CellTheme == ObjectTheme.Stone)
						{
							m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
						}
						cell.CellShapeDirection=ObjectShapeDirection.MiddleLTile;
					}
					if(cell.NeighbourS != null)
					{
						if(!onceinright)
						{
							onceinright = true;
							TutorialArray.Add(4);
							cell.CellShapeDirection=ObjectShapeDirection.RightLTile;
						}else{
							cell.CellShapeDirection=ObjectShapeDirection.MiddleLTile;
						}
						go = cell.CellTheme == ObjectTheme.Stone?LR.Stone_LTile:LR.Bridge_LTile;
						quartenion = Quaternion.Euler(0f,180f,0f);
						if(cell.CellTheme == ObjectTheme.Stone)
						{
							m_cells[m_cells.IndexOf(cell)].CellPosition.y=m_tileBaseHeightStone;
						}
					}
					break;
				}
			break;
		}
		if(go != null)
		{
			GameObject model = (GameObject)Instantiate(go,cell.CellPosition,quartenion);
			model.transform.parent = base.transform;
			if(FreeRunMainMenu.StartCellsStraight<20)
				FreeRunMainMenu.StartCellsStraight++;
			cell.CellModel = model;
		}
	}
	
	private void PlayerDead(bool upwardForce, bool IsMagent, AudioClip clip, bool ChangePrefab)
	{
		Vector3 position = new Vector3();
		position.x = this.m_player.transform.position.x;
		position.z = this.m_player.transform.position.z;
		position.y = m_playerBaseHeight;
		float force = 150f;
		float upForce = upwardForce ? 25f : 0f;
		if (IsMagent)
		{
			force *= -0.25f;
			upForce = 50f;
		}
		if (!ChangePrefab)
		{
			m_playerRagDoll = (GameObject)Instantiate(LR.playerDeadPrefab, position, m_player.transform.rotation);
			ragDollAnimator = m_playerRagDoll.GetComponent<Animator>();
			ragDollAnimator.SetFloat("Speed",1);
			ragDollAnimator.SetBool("Reviving",true);
			m_resetTimer =0;
		}
		else
		{
			m_playerRagDoll = (GameObject)Instantiate(LR.playerDeadPrefab_Gravity, position, m_player.transform.rotation);
			ragDollAnimator = m_playerRagDoll.GetComponent<Animator>();
			ragDollAnimator.SetFloat("Speed",1);
			ragDollAnimator.SetBool("Reviving",true);
			m_resetTimer=7;
		}
		
		UnityEngine.Object.Destroy(this.m_player);
		if(PlayerPrefs.HasKey("SoundButton") && PlayerPrefs.GetInt("SoundButton")==1)
		{
			AudioSource.PlayClipAtPoint(clip,m_playerRagDoll.transform.position);
		}
	}
	
	private bool isCornerCell(FreeRunPlay.CellInfo cell)
	{
		if(cell.CellDirection == FreeRunPlay.ObjectDirection.North)
		{
			if((cell.NeighbourE != null || cell.NeighbourW != null))
			{
				return true;
			}
		}
		if(cell.CellDirection == FreeRunPlay.ObjectDirection.East)
		{
			if((cell.NeighbourN != null  || cell.NeighbourS != null))
			{
				return true;
			}
		}
		if(cell.CellDirection == FreeRunPlay.ObjectDirection.West)
		{
			if((cell.NeighbourN != null  || cell.NeighbourS != null))
			{
				return true;
			}
		}
		return false;
	}
	
	void LeftSwipe()
	{
		if ((this.m_playerJump <= -1f) && (this.m_playerSlide <= 0f))
		{
			if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.North))
			{
				this.m_playerNextDirection = FreeRunPlay.ObjectDirection.West;
			}
			if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.East))
			{
				this.m_playerNextDirection = FreeRunPlay.ObjectDirection.North;
			}
			if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.South))
			{
				this.m_playerNextDirection = FreeRunPlay.ObjectDirection.East;
			}
			if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.West))
			{
				this.m_playerNextDirection = FreeRunPlay.ObjectDirection.South;
			}
		}
	}
		
	void RightSwipe()
	{
		if ((this.m_playerJump <= -1f) && (this.m_playerSlide <= 0f))
		{
			if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.North))
			{
				this.m_playerNextDirection = FreeRunPlay.ObjectDirection.East;
			}
			if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.East))
			{
				this.m_playerNextDirection = FreeRunPlay.ObjectDirection.South;
			}
			if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.South))
			{
				this.m_playerNextDirection = FreeRunPlay.ObjectDirection.West;
			}
			if ((this.m_playerDirection == FreeRunPlay.ObjectDirection.West))
			{
				this.m_playerNextDirection = FreeRunPlay.ObjectDirection.North;
			}
		}
	}
		
	void UpSwipe()
	{
		if (((this.m_playerJump <= -1f) && (this.m_playerSlide <= 0f)))
		{
			this.m_playerJump = 1f;
			this.m_playerYvel = 0f;
			var r = UnityEngine.Random.Range(0, 2);
			if (r == 0)
			{
				this.animator.SetBool("Jump", true);
			}else{
				this.animator.SetBool("Dive", true);
			}
		}
	}
	
	void DownSwipe()
	{
		if ((this.m_playerJump <= -1f) && (this.m_playerSlide <= 0f))
		{
			this.m_playerSlide = 1f;
			this.animator.SetFloat("Speed", 0f);
			this.animator.SetBool("Jump", false);
		}
	}
	
	void TouchCalculations()
	{
		updateTime();
		touchStart();
		touchEnd();
	}
	
	void touchStart(){
		if(Input.touchCount>0){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				startPos = new Vector3 (Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,0);
				startTime = currentTime;
			}
		}
	}
	
	void touchEnd(){
		if(Input.touchCount>0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				endPos = new Vector3 (Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,0);
				endTime = currentTime;
				changePos = endPos - startPos;
				speedTouch = (changePos) * (endTime-startTime);
				getControl();
			}
		}
	}
	
	void updateTime(){
		currentTime+=Time.deltaTime;
	}
	
	void OnTryAgain()
	{
		DestroyAllCells();
		CreateCells();
		CreatePlayer();
		m_resetTimer = 0;
		MagnetTime =0;
		IsMagnetValue=false;
		isMagnetHandle=false;
		gp.MagnetPowerBar.SetActive(false);
		IsShieldValue=false;
		ShieldTime=0;
		
		m_distanceRun = 0;
		m_coinsCollected = 0;
		isTutorialStart=false;
		TutorialValue=0;
	}
	void getControl()
	{
		touchCalculations();
	}
	
	void touchCalculations(){
		if ((endTime - startTime) <= 0.2 && speedTouch.y < speedY_Lim && speedTouch.y > -speedY_Lim && speedTouch.x < speedX_Lim && speedTouch.x > -speedX_Lim) {
			return;
			
		} else if (speedTouch.y >= speedY_Lim && changePos.y >= deltaY_Lim) {
			UpSwipe();
			
		} else if (speedTouch.y <= -speedY_Lim && changePos.y <= -deltaY_Lim) {
			DownSwipe();
			
		} else if (speedTouch.x >= speedX_Lim && changePos.x >= deltaX_Lim) {
			RightSwipe();
			
		} else if (speedTouch.x <= -speedX_Lim && changePos.x <= -deltaX_Lim) {
			LeftSwipe();
			
		}
	}
}
