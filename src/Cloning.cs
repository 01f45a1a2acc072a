/*
 * Lays five platform segments end to end along z and moves the rearmost one to the far end as
 * MoverRef advances, giving an endless road. Start creates the pooled coins, power-ups and traffic
 * cars inactive, and Update reuses them instead of creating new ones. On timers, Update places
 * coins and a power-up at the CoinSpwanPoint child of platforms[3]. On each recycle it frees cars
 * behind the mover and calls SelectSpawnPoint, which sets SpawnPoint before SelectCarToSpawn
 * activates a car there. The list order of platforms is the road order, with index 0 the rearmost
 * segment.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cloning : MonoBehaviour {
	public GameObject T1;
	public GameObject T2;
	public GameObject T3;
	public GameObject T4;
	public GameObject T5;

	private Transform SpawnPoint;
	private Transform CoinSpawnPoint;

	public GameObject[] PowerUps=new GameObject[2];

	public GameObject Coin;

	public GameObject[] vehicles = new GameObject[10];

	public List<GameObject> platforms = new List<GameObject>();

	public List<GameObject> Traffic = new List<GameObject>();

	public List<GameObject> Coins = new List<GameObject>();

	public List<GameObject> PowerUp = new List<GameObject>();

	private GameObject temp;

	private GameObject tempCar;

	private GameObject tempCoin;

	private GameObject tempPowerUp;

	/// <summary>
	/// 10 lies outside lanes 1 to 4, so the first pick in each SelectSpawnPoint call is accepted,
	/// and the call puts it back to 10 at the end.
	/// </summary>
	private int PrerandPoint = 10;

	/// <summary>
	/// 12 lies outside 0 to 9, so the first pick is accepted; it is never reset, so two successive
	/// picks never share an index, even across recycles.
	/// </summary>
	private int PrerandCar = 12;

	public float DistanceToRecycle = 80f;

	public GameObject MoverRef;

	private float CarZ;

	private float timer;

	private float timerMax;

	private float Powtimer;

	private float PowtimerMax;

	/// <summary>
	/// Index of the next power-up; int Random.Range excludes its upper bound, so this is 0 or 1.
	/// </summary>
	private int RandPower;

	void Start () {
		this.timerMax = 5f;
		this.PowtimerMax = 13f;
		this.RandPower = Random.Range(0, 2);
		this.CarZ = this.MoverRef.transform.position.z;
		for (int i = 1; i <= 5; i++)
		{
			this.tempCoin = Instantiate(this.Coin);
			this.tempCoin.SetActive(false);
			this.Coins.Add(this.tempCoin);
		}
		for (int j = 0; j < 2; j++)
		{
			this.tempPowerUp = Instantiate(this.PowerUps[j]);
			this.tempPowerUp.SetActive(false);
			this.PowerUp.Add(this.tempPowerUp);
		}
		for (int k = 0; k < 10; k++)
		{
			this.tempCar = Instantiate(this.vehicles[k]);
			this.tempCar.SetActive(false);
			this.Traffic.Add(this.tempCar);
		}
		for (int p = 0; p <= 4; p++)
		{
			if (p == 0)
			{
				this.temp = Instantiate(this.T1);
				this.temp.SetActive(true);
			}
			else if (p == 1)
			{
				this.temp = Instantiate(this.T2);
				this.temp.SetActive(true);
			}
			else if (p == 2)
			{
				this.temp = Instantiate(this.T3);
				this.temp.SetActive(true);
			}
			else if (p == 3)
			{
				this.temp = Instantiate(this.T4);
				this.temp.SetActive(true);
			}
			else if (p == 4)
			{
				this.temp = Instantiate(this.T5);
				this.temp.SetActive(true);
			}
			Vector3 vector = default(Vector3);
			if (this.platforms.Count > 0)
			{
				vector = this.platforms[this.platforms.Count - 1].transform.position;
				// The gap is the sum of both segments' localScale.z times 35: a segment at z 0
				// with scale 2, followed by one with scale 1, puts the new one at 0 + 70 + 35 =
				// 105.
				vector.z += this.platforms[this.platforms.Count - 1].transform.localScale.z * 35f;
				vector.z += this.temp.transform.localScale.z * 35f;
			}
			this.temp.transform.position = vector;
			this.platforms.Add(this.temp);
		}
	}

	void Update () {
		this.CarZ = this.MoverRef.transform.position.z;
		this.timer += Time.deltaTime;
		this.Powtimer += Time.deltaTime;
		// Coins the mover has passed are switched off, then each inactive coin is laid 3 units
		// apart along z from the spawn point; with the point at z 200, a full reset gives 200 to
		// 212, while coins still ahead stay put.
		if (this.timer >= this.timerMax) {
			this.CoinSpawnPoint = this.platforms[3].transform.FindChild("CoinSpwanPoint");
			float x = this.CoinSpawnPoint.transform.position.x;
			float z = this.CoinSpawnPoint.transform.position.z;
			for (int num = 0; num < 5; num++)
			{
				if (this.CarZ > this.Coins[num].transform.position.z)
				{
					this.Coins[num].SetActive(false);
				}
				if (!this.Coins[num].activeInHierarchy)
				{
					this.Coins[num].transform.position = new Vector3(x, 1f, z + num * 3);
					this.Coins[num].SetActive(true);
				}
			}
			this.timer = 0f;
		}

		// An already active power-up is only moved, and the next choice is drawn only after
		// placing.
		if (this.Powtimer >= this.PowtimerMax) {
			this.CoinSpawnPoint = this.platforms[3].transform.FindChild("CoinSpwanPoint");
			float x = this.CoinSpawnPoint.transform.position.x;
			float z = this.CoinSpawnPoint.transform.position.z;
			if (this.RandPower == 0)
			{
				this.PowerUp[0].transform.position = new Vector3(x, 1f, z);
				this.PowerUp[0].SetActive(true);
			}
			else if (this.RandPower == 1)
			{
				this.PowerUp[1].transform.position = new Vector3(x, 1f, z);
				this.PowerUp[1].SetActive(true);
			}
			this.Powtimer = 0f;
			this.RandPower = Random.Range(0, 2);
		}
		// With the rearmost segment at z 0 and DistanceToRecycle at 80, recycling happens once the
		// mover's z passes 80.
		if (this.platforms[0].transform.position.z + this.DistanceToRecycle < this.CarZ)
		{
			GameObject segment = this.platforms[0];
			// Removing and re-adding moves the segment to the end of the list, so index 0 becomes
			// the next rearmost, and the new position follows the same gap rule as Start.
			this.platforms.Remove(segment);
			Vector3 vector = default(Vector3);
			if (this.platforms.Count > 0)
			{
				vector = this.platforms[this.platforms.Count - 1].transform.position;
				vector.z += this.platforms[this.platforms.Count - 1].transform.localScale.z * 35f;
				vector.z += segment.transform.localScale.z * 35f;
			}
			segment.transform.position = vector;
			this.platforms.Add(segment);
			// Traffic cars behind the car are freed, as the coins are, so the pool can place them again.
			for (int num = 0; num < 10; num++)
			{
				if (this.CarZ > this.Traffic[num].transform.position.z)
				{
					this.Traffic[num].SetActive(false);
				}
			}
			this.SelectSpawnPoint();
		}
	}

	/// <summary>
	/// Spawns 2 to 5 cars, because count is 1 to 4 and the loop runs count + 1 times.
	/// </summary>
	private void SelectSpawnPoint()
	{
		int count = Random.Range(1, 5);
		for (int i = 0; i <= count; i++)
		{
			int lane = Random.Range(1, 5);
			// Draws again until the lane differs from the previous car's, so consecutive cars
			// never share a lane, though a lane may return later, as in 1, 2, 1.
			while (true)
			{
				if (this.PrerandPoint != lane)
				{
					this.PrerandPoint = lane;
					if (lane == 1)
					{
						this.SpawnPoint = this.platforms[3].transform.FindChild("SpwanPoint1");
					}
					if (lane == 2)
					{
						this.SpawnPoint = this.platforms[3].transform.FindChild("SpwanPoint2");
					}
					if (lane == 3)
					{
						this.SpawnPoint = this.platforms[3].transform.FindChild("SpwanPoint3");
					}
					if (lane == 4)
					{
						this.SpawnPoint = this.platforms[3].transform.FindChild("SpwanPoint4");
					}
					break;
				}
				lane = Random.Range(1, 5);
			}
			this.SelectCarToSpawn();
		}
		this.PrerandPoint = 10;
	}

	private void SelectCarToSpawn()
	{
		// Reads SpawnPoint as SelectSpawnPoint just set it, so this runs only after a lane is
		// picked.
		float x = this.SpawnPoint.transform.position.x;
		float z = this.SpawnPoint.transform.position.z;
		int car = Random.Range(0, 10);
		// Draws again until the index differs from the last pick; if that car is already active,
		// this call spawns nothing.
		while (true)
		{
			if (this.PrerandCar != car)
			{
				this.PrerandCar = car;
				if (car == 0 && !this.Traffic[car].activeInHierarchy)
				{
					this.Traffic[car].transform.position = new Vector3(x, -0.16f, z);
					this.Traffic[car].SetActive(true);
				}
				if (car == 1 && !this.Traffic[car].activeInHierarchy)
				{
					this.Traffic[car].transform.position = new Vector3(x, -0.16f, z);
					this.Traffic[car].SetActive(true);
				}
				if (car == 2 && !this.Traffic[car].activeInHierarchy)
				{
					this.Traffic[car].transform.position = new Vector3(x, -0.16f, z);
					this.Traffic[car].SetActive(true);
				}
				if (car == 3 && !this.Traffic[car].activeInHierarchy)
				{
					this.Traffic[car].transform.position = new Vector3(x, -0.16f, z);
					this.Traffic[car].SetActive(true);
				}
				if (car == 4 && !this.Traffic[car].activeInHierarchy)
				{
					this.Traffic[car].transform.position = new Vector3(x, -0.16f, z);
					this.Traffic[car].SetActive(true);
				}
				if (car == 5 && !this.Traffic[car].activeInHierarchy)
				{
					this.Traffic[car].transform.position = new Vector3(x, -0.16f, z);
					this.Traffic[car].SetActive(true);
				}
				if (car == 6 && !this.Traffic[car].activeInHierarchy)
				{
					this.Traffic[car].transform.position = new Vector3(x, -0.16f, z);
					this.Traffic[car].SetActive(true);
				}
				if (car == 7 && !this.Traffic[car].activeInHierarchy)
				{
					this.Traffic[car].transform.position = new Vector3(x, -0.16f, z);
					this.Traffic[car].SetActive(true);
				}
				if (car == 8 && !this.Traffic[car].activeInHierarchy)
				{
					this.Traffic[car].transform.position = new Vector3(x, -0.16f, z);
					this.Traffic[car].SetActive(true);
				}
				if (car == 9 && !this.Traffic[car].activeInHierarchy)
				{
					this.Traffic[car].transform.position = new Vector3(x, -0.16f, z);
					this.Traffic[car].SetActive(true);
				}
				break;
			}
			car = Random.Range(0, 10);
		}
	}
}
