/*
 * Spawns four kinds of prefab from hero[0..3] at y 7.5 and a random x, each on its own timer with
 * a threshold redrawn after every spawn. After produceTime reaches 60 seconds, isjiasu is set and
 * every new threshold is shortened, so spawns come faster for the rest of the scene.
 */
using UnityEngine;

public class ProduceHero : MonoBehaviour {
    public GameObject[] hero;
    public float produceATime;
    public float produceBTime;
    public float produceCTime;
    public float produceDTime;
    public float produceTime;
    public float a;
    public float b;
    public float c;
    public float d;
    private bool isjiasu;
	// Use this for initialization
	void Start () {
		 // Start overwrites any inspector values; thresholds of 1 to 4 seconds make the first
		 // spawns come early.
		 produceTime = 0;
		 a = 1;
		 b = 2;
		 c = 3;
		 d = 4;
	}
	
	// Update is called once per frame
	void Update () {

		if(!isjiasu)
		{
			
			produceTime += Time.deltaTime;

		}

		
		produceATime += Time.deltaTime;
       
		produceBTime += Time.deltaTime;

		produceCTime += Time.deltaTime;

		produceDTime += Time.deltaTime;
        
		
		if( produceATime>= a)
		{
            Instantiate(hero[0],new Vector3(Random.Range(-1.9f,3.4f),7.5f,0),transform.rotation);
			produceATime = 0;

            // The int overload excludes its maximum, so a is 6 to 19 seconds, b 3 to 9, c always 3
            // and d 5 or 6. After the speed-up c becomes 1 and d 2 or 3.
            a =Random.Range(6,20);
			if(isjiasu)
			{
				a -=2;
			}
			
		}
        if (produceBTime >= b)
        {
            GameObject item = Instantiate(hero[1], new Vector3(Random.Range(-2f, 2.6f), 7.5f, 0), transform.rotation) as GameObject;
            // Items from hero[1] to hero[3] are parented to this spawner; hero[0] items are not.
            item.transform.parent = transform;
            produceBTime = 0;

            b = Random.Range(3, 10);
			if(isjiasu)
			{
				b -=2;
			}

        }
        if (produceCTime >= c)
        {
            GameObject item = Instantiate(hero[2], new Vector3(Random.Range(-2.1f, 2.6f), 7.5f, 0), transform.rotation) as GameObject;
            item.transform.parent = transform;
            produceCTime = 0;

            c = Random.Range(3, 4);
			if(isjiasu)
			{
				c -=2;
			}

        }
        if (produceDTime >= d)
        {
            GameObject item = Instantiate(hero[3], new Vector3(Random.Range(-2f, 2.6f), 7.5f, 0), transform.rotation) as GameObject;
            item.transform.parent = transform;
            produceDTime = 0;
            d = Random.Range(5, 7);
			if(isjiasu)
			{
				d -=3;
			}

        }
		if( produceTime >= 60)
		{
			isjiasu = true;
		}
	}
}
