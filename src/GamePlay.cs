using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class GamePlay : MonoBehaviour
{
	public static TextMesh scoreText; //  UI üzerindeki score degerini guncellemek icin tanimlandigi  yer
	public static TextMesh goldText; //  UI üzerindeki gold degerini guncellemek icin tanimlandigi  yer
	private Material mouthMat; //  Komcu textürlerini güncellemek için
	public Material bossMountMat; //  Golu textürlerini güncellemek için
	public Texture bossMountAngry; //  Golu Gulumsemesiz texturu
	public Texture bossMountBegin; //  Golu Gulumseyen texturu

	private Ray ray;
	private RaycastHit hit;
	public GameObject customerPrefab; //  müsteri prefabi

	public static List<GameObject> Meats = new List<GameObject>(); // Betun tum parçalar 
	public static List<MeatTypes> meatTypes = new List<MeatTypes>(); //  tum metislerin olasi tipleri

	public static int[] levelDesign; // Gelicek metislerin dizaynlari
	public static float[] levelProperties; // Gelicek metislerin dilimlenme hýzlarý
	private int difficulty; // Ýleri bir durum için atanan ilerliyen deger
	public int _difficulty {
		get{return difficulty;}    // difficulty'nin get ozellíði
		set{ 
			difficulty = value; //difficulty'ye atadigimiz(kendisine extradan atadigi) degeri alir
			Difficulty(difficulty);} //difficultynin   deðeri (value adi ile) SET edildi(SEVIYEDEGISTIR)
	}



	public GameObject rayOrigin; // animaide ray'in atilacagi nokta
	public GameObject rayDirection; // animaide ray'in bakacagi nokta

	public static string gameState = string.Empty;
	public static string menuStatus = string.Empty;
	public static float standSpeed = 1; // standin hizi 
	public static float newSpeed = 1;
	public static bool gameOver = false;
	public static int myGold = 0;
	public static int earnedGold = 0; // level atlandikca kazanilan  altin sayisi
	public static bool firstPlay = false; // ilk oyun durumu

	public GameObject slideMenu; //  standi geri getirecek fonksiyonlarin bulundugu obje
	public GameObject endGame; // gameover textleri ve animasyonlari
	public static bool test = false;

	private int soundCount= 0; // belirlenmis ses tipleri arasi gecis icin sayac
	public static Vector3 spawnPosition = new Vector3(-4.6f, -1.5f, -5.12f);

	public static int score = 0; // oyuncu skoru
	public static int bestScore = 0; // oyuncu en iyi skoru

	public static Animator workerAnim; // workerin animatoru
	public static Animator bossAnim; // bossun animatoru

	public Texture[] customerTextures; // müþterinin textürlerinin bulunduðu dizi
	public Material customerMat; // müþterinin materyali

	private float _meatPeriot = 3f;  //  metlerin dinlenme zamani

	public static int arrayCounter = 0; // oyun sirasinda dizideki datalari cagirmak icin kullanilan sayac

	public List<GameObject> Beef = new List<GameObject>(); // sahnede yaratilan dana eti objelerinin bulundugu dizi
	public List<GameObject> Fish = new List<GameObject>(); // sahnede yaratilan balik objelerinin bulundugu dizi
	public List<GameObject> Biftek = new List<GameObject>(); // sahnede yaratilan biftek objelerinin bulundugu dizi
	public List<GameObject> SpeedBox = new List<GameObject>(); // sahnede yaratilan  hýz objelerinin bulundugu dizi
	public List<GameObject> Unlem = new List<GameObject>(); //  sahnede yaratilan hýz uyarý objelerinin bulundugu dizi
	public List<GameObject> EmptyMeat = new List<GameObject>(); //  sahnede yaratilan bos olan meatleri olusturmak icin kullanilan dizi

	public List<GameObject> Golds = new List<GameObject>(); // sahnede yaratilan  goldlarýn bulundugu dizi

	public AudioClip[] BeefSounds = new AudioClip[4]; // dana eti için 4 farklý ses clip'ini tutan dizi

	public AudioClip[] FishSounds = new AudioClip[4]; // balik için 4 farklý ses clip'ini tutan dizi


	public AudioClip[] BiftekSounds = new AudioClip[4]; // biftek için 4 farklý ses clip'ini tutan dizi

	public AudioClip[] EmptyKnifeSound = new AudioClip[4]; // baþarýsýz býçakta 4 farklý ses clip'ini tutan dizi
	private AudioSource _bossAudio; //  golu temsil eden gameObjectin icindeki audioscript ini atatck için

	public List<Texture> mouthTextures = new List<Texture>(); // müþterinin dizide bulunan textürleri

	private int currentFace = 0; //  müþterinin o an ki yüz ifadesi
	private int cutHash = Animator.StringToHash("cut"); // Cut animasyonunu cagirmak için

	//Meat types list
	public class MeatTypes{
		public int value{ get; set; } // value alma/deðiþtirme

		public List<GameObject> Objects{ get; set; } // objects alma/deðiþtirme

		public AudioClip[] sounds{ get; set; } // sounds alma/deðiþtirme
	}




    void Start()
	{
		menuStatus = "Entry";
		bestScore = PlayerPrefs.GetInt("BestScore");
		FindMouthTextures(); //	-m textürleri otomatik olarak bulmak için
		scoreText = GameObject.Find("score").GetComponent<TextMesh>(); // score
		goldText = GameObject.Find("GoldScore").GetComponent<TextMesh>(); // gold	
		goldText.text = PlayerPrefs.GetInt("myGold").ToString("D4");
		ArrangeCustomer();


		// metislere deger atayarak, bösle textlere esitledik
		meatTypes.Add (new MeatTypes(){ value = 1, Objects = Beef, sounds = BeefSounds});
		meatTypes.Add (new MeatTypes(){ value = 2, Objects = Fish, sounds = FishSounds});
		meatTypes.Add (new MeatTypes(){ value = 3, Objects = Biftek, sounds = BiftekSounds});
		meatTypes.Add (new MeatTypes(){ value = 6, Objects = Unlem});
		meatTypes.Add (new MeatTypes(){ value = 9, Objects = SpeedBox});
		meatTypes.Add (new MeatTypes(){ value = 0, Objects = EmptyMeat});

		// animatorun bulunmasý
		workerAnim = GameObject.Find("worker").GetComponent<Animator>(); 
		bossAnim = GameObject.Find("Boss").GetComponent<Animator>(); 


		// Oyunun farkli ekranlarda farkli duracak sekilde ayarlanmasý belli bir raito dahilinde
		Camera.main.orthographicSize = 2.8f * Screen.height / Screen.width;
		_bossAudio = GameObject.Find("Boss").GetComponent<AudioSource>();
		bossMountMat.mainTexture = bossMountBegin;

	}

	void Update()
	{
		if (gameState == "Playing")
		{
			RayToMeats();
		}

		ChangeStandSpeed();
	}

	// ray'in tespit yapmasý ve animasyonlarýn cagýrýlmasý
	void RayToMeats()
	{
		ray = new Ray(rayOrigin.transform.position, rayDirection.transform.position - rayOrigin.transform.position);
		Debug.DrawRay(ray.origin, ray.direction * 100, Color.red);//Only for test

		if (Input.GetMouseButtonDown(0))
		{
			ChangeFaceCut();
			workerAnim.SetTrigger(cutHash);
		}
	}

	//Animation event
	public void AnimEvet()
	{
		if(Physics.Raycast(ray, out hit))
		{
			if(hit.transform.gameObject != null)
			{
				if(hit.transform.gameObject.tag == ("slice")) 
				{
					GameObject meat = hit.transform.parent.gameObject;
					meat.GetComponent<Meat>().CutMeat(hit.transform.gameObject);
					meat.GetComponent<Meat>().RunTimeCheckSlice();
				}
			}
		}
		else
		{// sectigimiz alanda yoksa
			GetComponent<AudioSource>().clip = EmptyKnifeSound[soundCount];
			GetComponent<AudioSource>().Play();
			soundCount++;
			if(soundCount >= EmptyKnifeSound.Length) {
				soundCount = 0;}
		}
		ChangeFaceCut();
	}

	private void ChangeStandSpeed() //standin hizlanmasi ve yavaslamasi icin kullanilan fonksiyonlar
	{
		if(standSpeed != newSpeed)
		{
			if(newSpeed >= standSpeed)
			{
				standSpeed += Time.deltaTime * 2;
				if(standSpeed > newSpeed){ standSpeed = newSpeed;}
			}else{
				standSpeed -= Time.deltaTime * 2;
				if(standSpeed < newSpeed){ standSpeed = newSpeed;}
			}
		}
	}

	// tipi listede bulunanlardan random olarak secilip sahneye yaratilirlar
	public void CreateMeats(int _id , float _mS)
	{
		var newMax = _mS;
		if(newMax > 5){ newMax = Mathf.RoundToInt(UnityEngine.Random.Range(0, newMax - 5)); }

		if (GamePlay.gameState == "Playing" || GamePlay.gameState == "Started")
		{
			arrayCounter++;
			GamePlay.MeatTypes mType = null;


			if(_id != 8 && _id != 7){
				mType = meatTypes.Where(a => a.value == _id)
					.FirstOrDefault();
			}else if(_id == 8){
				int type = UnityEngine.Random.Range(0,4);
				mType = meatTypes.Where(a => a.value == type)
					.FirstOrDefault();
			}else if(_id == 7){
				int type = UnityEngine.Random.Range(1,4);
				mType = meatTypes.Where(a => a.value == type)
					.FirstOrDefault();
			}

			for(int i=0; i < mType.Objects.Count; i++)
			{

				GameObject meat = mType.Objects [i];

				if(meat.GetComponent<Meat>()) {
					if(!(meat.GetComponent<Meat>().active))
					{ 
						meat.GetComponent<Meat>()._sound = mType.sounds;
						meat.GetComponent<Meat>().TakePosition();
						meat.GetComponent<Meat>().imperativeSliceCount = newMax;
						meat.GetComponent<Meat>().active = true;

						if(meat.GetComponent<Meat>().imperativeSliceCount == 0){
							meat.GetComponent<Meat>().trueCutValue = true;
						}
						break;
					} 

				}else if(meat.GetComponent<SpeedBox>()){
					if(!meat.GetComponent<SpeedBox>().active)
					{
						meat.GetComponent<SpeedBox>().TakePosition ();
						meat.GetComponent<SpeedBox>().nextSpeed = newMax;
						meat.GetComponent<SpeedBox>().active = true;
						break;
					} 

				}else if(meat.GetComponent<Unlem>()){
					if(!meat.GetComponent<Unlem>().active)
					{
						meat.GetComponent<Unlem>().active = true;
						break;
					} 
				}
			}
		}
	}

	public void Difficulty(int _dif) //difficulty seviyeleri, levelDesign oyunun oynanýþ sýrasýndaki 
									 //seviyeleri, levelProperties ise oyun seviyelerinin hýzlarýna ait 
									 //datalarýný bir dizide tutan deðiþkendir
	{
		Debug.Log(" DIFFICULTY : " + _dif);
		if(gameState == "Playing" || gameState == "Started" || gameState == "Paused") // oyun takip edilen yerde ise stand'in seviyelerini belirleyen for
			switch(_dif) 
		{
			
			case 01:
			levelDesign = new int[]{9, 1, 0, 0, 2, 0, 0, 3, 0, 0};
			levelProperties = new float[]{1.1f, 1, 0, 0, 2, 0, 0, 1, 0, 0};
			break;
			
			case 02:
			levelDesign = new int[]{1, 3, 0, 0, 2, 2, 1, 3, 0, 2, 0, 3, 0};
			levelProperties = new float[]{2, 1, 0, 0, 2, 0, 1, 3, 0, 3, 0, 2, 0};
			break;
			
			case 03:
			levelDesign = new int[]{9, 8, 8, 8, 0, 3, 2, 0, 1, 0, 8, 8, 8, 0, 8, 0, 0, 0};
			levelProperties = new float[]{1.1f, 7, 7, 8, 0, 7, 9, 0, 3, 0, 8, 0, 7, 0, 2, 0, 0, 0};
			break;
			
			case 04:
			levelDesign = new int[]{9, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 0};
			levelProperties = new float[]{1.3f, 1, 2, 1, 2, 1, 2, 0, 2, 1, 2, 0};
			break;
			
			case 05:
			levelDesign = new int[]{9, 0, 0, 7, 7, 7, 0, 0, 7, 7, 7, 0, 7, 8, 8, 8};
			levelProperties = new float[]{1.5f, 0, 0, 6, 7, 7, 0, 0, 3, 3, 3, 0, 7, 6, 2, 1};
			break;
			
			case 06:
			levelDesign = new int[]{9, 0, 0, 7, 7, 7, 7, 7, 9, 0, 7, 7, 7, 7, 9, 0, 0, 0, 7, 7};
			levelProperties = new float[]{1.7f, 0, 0, 2, 3, 1, 2, 6, 2, 0, 6, 6, 7, 7, 1.1f, 0, 0, 0, 4, 5};
			break;
			
			case 07:
			levelDesign = new int[]{9, 0, 0, 7, 7, 7, 7, 0, 7, 8, 0, 0, 7, 7, 7, 7, 8, 8, 7};
			levelProperties = new float[]{1.9f, 0, 0, 1, 2, 1, 2, 0, 1, 7, 0, 0, 1, 2, 2, 0, 1, 2, 1};
			break;
			
			case 08:
			levelDesign = new int[]{9, 0, 0, 0, 0, 7, 7, 7, 0, 0, 8, 8, 8, 8};
			levelProperties = new float[]{1.1f, 0, 0, 0, 0, 5, 5, 5, 0, 0, 5, 5, 5, 5};
			break;
			
			case 09:
			levelDesign = new int[]{9, 7, 7, 7, 8, 8, 8, 7, 7, 8, 8, 8, 8, 0, 0, 0, 0};
			levelProperties = new float[]{2.5f, 1, 1, 1, 6, 1, 6, 6, 6, 6, 6, 6, 6, 0, 0, 0, 0};
			break;
			
			case 10:
			levelDesign = new int[]{9, 6, 7, 7, 7, 7, 7, 9, 0, 0, 0, 0, 7, 7, 7, 0, 0};
			levelProperties = new float[]{3, 0, 1, 1, 1, 1, 1, 1.1f, 0, 0, 0, 0, 5, 5, 6, 0, 0};
			break;
			}
	}

	IEnumerator waitSec(float _sec)
	{
		yield return new WaitForSeconds(_sec);
	}

	//Costumer
	public void ArrangeCustomer() // komcunun ozelliklerini atayan fonksiyon
	{
		var textureIndex = UnityEngine.Random.Range(0,3);
		customerMat.mainTexture = customerTextures[textureIndex];

		var currentCustomer = (GameObject)Instantiate(customerPrefab, new Vector3(-1.92f, 0.35f, -5.85f), Quaternion.Euler(0f,270,0f));
		currentCustomer.name = "Customer";
		StartCoroutine(CustomerMove(currentCustomer));
	}

	IEnumerator CustomerMove(GameObject currentCustomer)  // komcunun yarýsýna kadar gelmesi sonrasýnda texturunun degismesi ve bütün yola güncellenmis damla metin bulunmasi
	{
		var animPath = new Vector3[2]; // path
		animPath[0] = new Vector3(-1.92f, 0.35f, -5.85f); // baslangic noktasi
		animPath[1] = new Vector3(-12, 0.35f, -5.85f);    // bitis noktasi
		var moveHash = new Hashtable();
		moveHash.Add(Vars.Tween.path, animPath); // offset kadar hareket etmesi için path
		moveHash.Add(Vars.Tween.movetopath, false); //tween etkisini kapatýr
		moveHash.Add(Vars.Tween.islocal, false); //dunya koordinatlarinda uygula
		moveHash.Add(Vars.Tween.time, 13f);       // 13 saniyede bitecek bir hareket
		moveHash.Add(Vars.Tween.easetype,  iTween.EaseType.linear); //linear tween tipinde
		iTween.MoveTo(currentCustomer, moveHash);
		yield return new WaitForSeconds(13);
		float time = UnityEngine.Random.Range(0,4);
		yield return new WaitForSeconds(time);
		var textureIndex = UnityEngine.Random.Range(0,3);
		customerMat.mainTexture = customerTextures[textureIndex];
		StartCoroutine(CustomerMove(currentCustomer));
	}

	//Ready&GO
	public void GetReadyAnim() // hazýrlan yazisinin oyun basladiginda ekranda belirip gitmesi
	{
		var getReady = GameObject.Find("GetReady");
		getReady.transform.position = new Vector3(5f, 1.55f, -0.26f);
		var move1 = new Hashtable();
		move1.Add(Vars.Tween.position, new Vector3(-2.49f, 1.55f, -0.26f));
		move1.Add(Vars.Tween.easetype, iTween.EaseType.easeOutBack);
		move1.Add(Vars.Tween.time,1 );
		iTween.MoveTo(getReady, move1);

		var move2 = new Hashtable();
		move2.Add(Vars.Tween.position, new Vector3(-10, 1.55f, -0.26f));
		move2.Add(Vars.Tween.easetype,  iTween.EaseType.easeInBack);
		move2.Add(Vars.Tween.time, 1);
		move2.Add(Vars.Tween.delay, 1.5f);
		iTween.MoveTo(getReady, move2);
	}

	//Game Over
	public IEnumerator GameOver() // Oyun kaybedildiginde meydana gelen bütün patlamalarin ve sonrasinda olacak olanlarin yazi, salla, textler ile halledilmesi coroutin ile saglandi
	{
		bool isNewRecord = false;
		if (GamePlay.gameState == "Playing")
		{
			_gameSound.MenuCome(1); // ses bitimii
			gameState = "GameOver";
			newSpeed = 0;

			bestScore = PlayerPrefs.GetInt("BestScore");// en iyi skorun çekilmesi
			if(score > bestScore) // yapilan skorun onceki en iyi skordan büyük olmasinin denetlenmesi
			{
				isNewRecord = true;
				string requestUrl = "www.jalsara.example/fired/service.aspx?un="+QueryValue(fb.myName)+"&ui="+QueryValue(fb.myId)+"&sc="+score.ToString()+"&up="+QueryValue(fb.myProfileImageUrl);
				Debug.Log("Greattt!!!");
				PlayerPrefs.SetInt("BestScore", score);
				StartCoroutine(fb.SetMyScoreToServer(requestUrl));
			}

			var cryType = UnityEngine.Random.Range(1,4);
			_bossAudio.Play();
			bossMountMat.mainTexture = bossMountAngry; // kizgin texture aktif hale getirilmesi

			bossAnim.SetInteger("fired",1); // boss animasyonu aktif hale getirilmesi
			workerAnim.SetInteger("cryType", cryType);
			StartCoroutine(endGame.GetComponent<EndGame>().GameOverFiredAnim(isNewRecord)); // kisi kovuldu yazisi ve bosun vurdugu yazý ve bos textlerinin olusmasi daha sonra gameover yazisinin olusmasi
			yield return new WaitForSeconds(.5f); // 0,5 saniye bekleme zamani
			currentFace = 2; // müþterinin kilic görsellesme animasyonu
			ChangeMouthTexture(currentFace);
			yield return new WaitForSeconds(4.5f);

			bossMountMat.mainTexture = bossMountBegin; // kizgin boss textursunun normal haline getirilmesi

			workerAnim.SetInteger("cryType", 0);
			bossAnim.SetInteger("fired",0); // boss animasyonuonun pasif hale 
			ResetMeats(); // yok olan et parçalarýnýn standa konulmasý
		}
	}

	private void FindMouthTextures() // müþteri textürlerinin bulunmasi
	{
		mouthMat = Resources.Load ("W-Mouth") as Material;
		for(var i =0; i < 6; i++) {mouthTextures.Add(Resources.Load ("mouth/m" + i) as Texture);}
	}

	private void ChangeMouthTexture(int textureId) // müþteri agiz texturunun verilen id ile degistirilmesi
	{ 
		mouthMat.mainTexture = mouthTextures[textureId];
	}

	public void ChangeFaceIdle() // müþterinin true false arasindaki textleri çektiði fonksiyon
	{
		currentFace = UnityEngine.Random.Range(0,2);
		ChangeMouthTexture(currentFace);
	}

	private void ChangeFaceCut() // müþterinin hancer textlerini çektiði fonksiyon
	{
		if(currentFace >= 2 && currentFace <= 4) {
			if(UnityEngine.Random.Range(0,100) < 30) {
				currentFace = UnityEngine.Random.Range(2,5);
				ChangeMouthTexture(currentFace);
			}
		}else{
			currentFace = UnityEngine.Random.Range(2,5);
			ChangeMouthTexture(currentFace);
		}
	}

	//Start
	public void StartButtonMethod() // oyunun basladýðý ve oyunun deðiþkenlerinin belirlendiði 
	{
		ChangeMouthTexture(UnityEngine.Random.Range(0,2));
		Invoke("GetReadyAnim", 0.3f);
		Invoke("LateState", 3f);
		Invoke("Starter", 0.9f);
	}
	void LateState () {gameState = "Playing";}

	void Starter() // oyun daha önce oynansa devam edicek oynanmamýþsa baþlangýç seviyesinden baþlanmasý
	{
		if (PlayerPrefs.GetString ("firstPlay") == string.Empty){
			if (!firstPlay) {
				_difficulty = 1;
			} else {
				_difficulty = _difficulty;
			}
		} else if (PlayerPrefs.GetString ("firstPlay") == "play") {
			if(!firstPlay) {
				_difficulty = 3;
			} else if (_difficulty > 4 && _difficulty < 8) {
				_difficulty = _difficulty - 2;
			} else if (_difficulty >= 8) {
				_difficulty-=4;
			}else{
				_difficulty = 3;
			}
		}

		newSpeed = levelProperties[0];
		arrayCounter = 0;
		earnedGold = 0;
		CreateMeats(levelDesign[arrayCounter], levelProperties[arrayCounter]);
	}

	public void ResetMeats() // meatlerin restarlanmasi
	{
		score = 0;
		scoreText.text = score.ToString("D6");
		foreach (GameObject meat in Beef){meat.GetComponent<Meat>().Restart();}
		foreach (GameObject meat in Fish){meat.GetComponent<Meat>().Restart();}
		foreach (GameObject meat in Biftek){meat.GetComponent<Meat>().Restart();}
		foreach (GameObject meat in SpeedBox){meat.GetComponent<SpeedBox>().Restart();}
		foreach (GameObject meat in EmptyMeat){meat.GetComponent<Meat>().Restart();}

		newSpeed = 1.5f;
	}

	public void NewLevelArrays() // meat alindigi zaman yeni level gecisi ve hizlarýn belirlenmesi
	{
		if(_difficulty < 4) {
			_difficulty++;
		}
		else if(_difficulty <8)
		{
			var value = UnityEngine.Random.Range(0,100);
			if(value < 30){
				_difficulty++;
			}else if(value < 60){
				_difficulty+=2;
			}else if(value < 80){
				_difficulty+=3;
			}else{
				_difficulty--;
			}
			PlayerPrefs.SetString ("firstPlay", "play");
		}else if(_difficulty > 7){
			var value = UnityEngine.Random.Range(0,100);
			if(value < 30){
				_difficulty-=2;
			}else{
				_difficulty-=5;
			}
			newSpeed = levelProperties[0];
		}
		arrayCounter = 0;
		CreateMeats(levelDesign[arrayCounter], levelProperties[arrayCounter]);
	}

	private GameSound _gameSound{get{return GameObject.Find("SOUNDS").GetComponent<GameSound>();}}

	public static string QueryValue(object value) // sorgu parametresinin URL kodlamasi
	{
		return value == null ? string.Empty : Uri.EscapeDataString(value.ToString());
	}
}
