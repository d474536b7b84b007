using UnityEngine;

public class Sound : MonoBehaviour {
	
	public AudioClip foot1;
	public AudioClip foot2;
	public AudioClip foot3;
	public AudioClip foot4;
	public AudioClip foot5;
	public AudioClip coin;
	public AudioClip savezone;
	public AudioClip die1;
	public AudioClip die2;
	public AudioClip die3;
	public AudioClip die4;
	public AudioClip clear;

	public AudioClip menuclick;

	public AudioClip carsound1;
	public AudioClip carsound2;
	public AudioClip carsound3;

	public AudioClip carcrash1;
	public AudioClip carcrash2;
		
	//audio source 컴포넌트를 가진 컴포넌트가 필요함
	AudioSource source;
	
	//시작할 때 효과음을 재생할 컴포넌트를 얻어옴
	void Awake () {
		// The AudioSource is taken from this same GameObject. Getting it in Awake means it is
		// ready before other scripts' Start calls the play methods.
		source = GetComponent<AudioSource>();
	}
	
		// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//static변수는 클래스의 인스턴스가 아닌 클래스 자체의 멤버임.
	//수정을 외부에서 불가능하도록 property 에서 접근을 제한한 것
	static Sound _instance;
	public static Sound Instance {
		get{
			if(_instance == null){
				// The scene is searched only when nothing is cached yet or the cached object was
				// destroyed.
				_instance = FindObjectOfType(typeof(Sound)) as Sound;
				if(_instance == null){
					_instance = new GameObject("Sound", typeof(AudioSource)).AddComponent<Sound>();
				}
			}
			return _instance;}
	}
	
	public void playmove(){ // 이동

		// The integer overload excludes 100, so a runs 0..99 and each of the five 20-wide bands
		// has a 20% chance.
		int a = Random.Range(0,100);

		if (a < 20){
			source.PlayOneShot (foot1);
		}
		else if (a < 40){
			source.PlayOneShot (foot2);
		}
		else if (a < 60){
			source.PlayOneShot (foot3);
		}
		else if (a < 80){
			source.PlayOneShot (foot4);
		}
		else{
			source.PlayOneShot (foot5);
		}

	}
	
	public void playercoin(){  //코인
		source.PlayOneShot(coin);	
	}

	public void saverespawn (){ //세이브존
		source.PlayOneShot (savezone);
	}

	public void playerdie(){ //죽음

		// Four 25-wide bands give each death sound a 25% chance.
		int a = Random.Range(0,100);
		
		if (a < 25){
			source.PlayOneShot (die1);
		}
		else if (a < 50){
			source.PlayOneShot (die2);
		}
		else if (a < 75){
			source.PlayOneShot (die3);
		}
		else {
			source.PlayOneShot (die4);
		}

	}

	public void playerclcik(){ //메뉴클릭
		source.PlayOneShot (menuclick);
	}

	public void playerclear(){ //스테이지 클리어
		source.PlayOneShot (clear);
	}

	public void playercarsound(){ //지나가는 차

		// Bands 0..32, 33..69 and 70..99 give 33%, 37% and 30%.
		int a = Random.Range(0,100);

		if(a < 33 ){
			source.PlayOneShot (carsound1);
		}
		else if (a < 70 ){
			source.PlayOneShot (carsound2);
		}
		else{
			source.PlayOneShot (carsound3);
		}
	}

	public void playercarcrash(){ //차에 칠 경우

		int a = Random.Range(0,100);
		
		// 0..49 against 50..99 is an even split.
		if(a < 50 ){
			source.PlayOneShot (carcrash1);
		}
		else{
			source.PlayOneShot (carcrash2);
		}
	}

}
