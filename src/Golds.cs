using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Golds : MonoBehaviour {

	public bool active {get; set;} // the active status of the object

	public Vector3 startPos {get; set;}

	public Vector3 startRot {get; set;}

	private AudioSource _goldSound;

	void Start () {
		active = false; // bütün golun aktifligini pasif halde baslatmasi
		startRot = transform.eulerAngles; // gold'un rotation'unun atamasi
		startPos = transform.localPosition; // gold'un pozisyonunu atamasý
		_goldSound = GameObject.Find("Golds").GetComponent<AudioSource>(); // gold icin clipin bagli oldugu game objectin atamasi
	}
	//---------------------  DROP GOLDS ANIMATION ------------------
	public System.Collections.IEnumerator GoldAnimCase()  // altinlarin uzeride ziplamasi için gerekli animasyon efekti 
	{
		active = true;

		_goldSound.Play(); // altinlarin ses yapmasi
		var goldUpHash = new Hashtable();
		goldUpHash.Add(Vars.Tween.position, new Vector3(startPos.x ,1.2f , startPos.z)); // altinlarin y ekseninden yukari ziplamasi
		goldUpHash.Add(Vars.Tween.islocal, true); //yalnýzca local olarak uygula
		goldUpHash.Add(Vars.Tween.easetype,  iTween.EaseType.easeOutQuad); // quad tween efekti
		goldUpHash.Add(Vars.Tween.time, .4f); // süre .4
		iTween.MoveTo(gameObject, goldUpHash); // animasyonun baslatilmasi

		iTween.RotateAdd(gameObject.transform.GetChild(0).gameObject, iTween.Hash( // altýnýn y ekseninden 180 derece donup yukari ziplamasý için gerekli efekt
			"y", 180,  // y eksenden 180 derece
			"time", .4f, // zaman
			"easetype", "easeOutQuad")); // easOutQuad

		yield return new WaitForSeconds(.4f);

		var goldDownHash = new Hashtable();
		goldDownHash.Add(Vars.Tween.position, new Vector3(startPos.x ,startPos.y , startPos.z)); // altýnýn ziplamasýnýn kesildigi yer
		goldDownHash.Add(Vars.Tween.islocal, true);
		goldDownHash.Add(Vars.Tween.easetype,  iTween.EaseType.easeInQuad); // altýnýn easein yapmasý
		goldDownHash.Add(Vars.Tween.time, .4f);
		iTween.MoveTo(gameObject, goldDownHash); // ziplamanin y ekseninde olmasi ve altýnýn uccunun tam olarak 1.2 ekseninde kesrilmesi

		iTween.RotateAdd(gameObject.transform.GetChild(0).gameObject, iTween.Hash( // tam olarak 180 derece donmesi için nedenin hangi derece oldugu belli olmayan için ayrýca animasyonun giris çýkisindan kaynaklý kusan bozuklugu önlemek amaciyla
			"y", 180,  
			"time", .4f, 
			"easetype", "easeInQuad"));  // altýnýn easein yapmasý

		yield return new WaitForSeconds(.4f);
		active = false;
	}

	public void TakePosition() // gold'un pozisyonunu sifirlamak
	{ 
		transform.localPosition = Vector3.zero; 
	}

	public void Restart(){ // gold'un pasif konuma getirilip baslangic degerlerinin atanmasý
		active = false;
		transform.localPosition = startPos;
		transform.eulerAngles = startRot;
	}
}
