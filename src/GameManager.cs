/*
 * Builds the level at start and keeps bars coming. Start shows a top banner, stacks three sky and
 * cloud copies, places seven collectible buttons 2.4 units apart at random x, and places one of
 * each power-up. Update pulls a random bar from the pool whenever fewer than 12 are active,
 * placing each one distanceBars above the last.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public GameObject sky;
	public GameObject clouds;
	public GameObject bars;
	public GameObject movingBars;
	public GameObject buttons;
	public GameObject PUbar;
	public GameObject PUspeed;
	public ObjectPool pool;
	private float yBar;
	private float xBar;
	public float distanceBars;
	// Use this for initialization
	void Start () {
		AdManager.Instance.ShowBannerTop();
		var skyHeight = sky.GetComponent<BoxCollider2D>().size.y;
		for(int i = 0; i < 3; i++)
		{
			// Each copy starts 0.99 scaled sky heights above the previous one, so neighbours
			// overlap slightly; i = 2 sits at 1.98 heights.
			Instantiate(sky, new Vector3(0, 0.99f * i*skyHeight * sky.transform.localScale.y,0), Quaternion.identity);
			Instantiate(clouds, new Vector3(0, 3f + 0.99f * i * skyHeight * sky.transform.localScale.y, 0), Quaternion.identity);
		}
		for(int i = 0; i < 7; i++)
		{
			float x = Random.Range(-1.2f, 1.2f);
			Instantiate(buttons, new Vector3(x, 2.4f * i + 0.62f, 0), Quaternion.identity);
		}

		float xx = Random.Range(-1.2f, 1.2f);
		Instantiate(PUbar, new Vector3(xx,24.62f, 0), Quaternion.identity);
		float xxx = Random.Range(-1.2f, 1.2f);
		Instantiate(PUspeed, new Vector3(xxx,32.62f, 0), Quaternion.identity);      
    }
	

	// Update is called once per frame
	void Update () {
		if(pool.ActiveCount < 12)
		{
			newBar();
		}
	}

	private void newBar(){
		randomBar();
		GameObject barr = pool.GetObject(randomBar());
		RangeBar r = barr.GetComponent<RangeBar>();
		xBar = Random.Range(r.min, r.max);
		barr.transform.position =  new Vector3(xBar, yBar, 0);
		yBar += distanceBars;
	}

	private string randomBar()
	{
		// Integer Random.Range excludes its upper bound, so the names run bar1 through bar7.
		int rd = Random.Range(1, 8);
		string bar = "bar" + rd;
		return bar;
	}
}
