/*
 * Keeps seven independent object pools, one per prefab field. In Start each pool with a set prefab
 * is filled with inactive clones. Each getter hands out the first inactive clone from its pool, or
 * makes a new one when willGrow is true; when willGrow is false it returns null. Whether a clone
 * is free is judged only by whether it is active in the hierarchy, so callers release an object by
 * deactivating it.
 */
using UnityEngine;
using System.Collections.Generic;

public class AiCarPoolerScript : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake so other scripts can reach the pool through this field; a second instance in
	/// the scene would replace the first.
	/// </summary>
	public static AiCarPoolerScript current;
	public GameObject pooledObjectType1;
	public GameObject pooledObjectType2;
	public GameObject pooledObjectType3;
	public GameObject pooledObjectType4;
	public GameObject pooledObjectType5;
	public GameObject pooledObjectType6;
	public GameObject pooledObjectType7;
	
	/// <summary>
	/// Starting clone counts for each pool. A value of 0 or less leaves that pool's list empty but
	/// not null.
	/// </summary>
	public int pooledAmountType1 = 20;
	public int pooledAmountType2 = 5;
	public int pooledAmountType3 = 1;
	public int pooledAmountType4 = 10;
	public int pooledAmountType5 = 10;
	public int pooledAmountType6 = 10;
	public int pooledAmountType7 = 10;
	
	/// <summary>
	/// When false, a getter returns null once every clone of its type is active.
	/// </summary>
	public bool willGrow = true;
	
	List<GameObject> pooledObjectsType1;
	List<GameObject> pooledObjectsType2;
	List<GameObject> pooledObjectsType3;
	List<GameObject> pooledObjectsType4;
	List<GameObject> pooledObjectsType5;
	List<GameObject> pooledObjectsType6;
	List<GameObject> pooledObjectsType7;
	
	void Awake()
	{
		current = this;
	}
	
	void Start ()
	{
		// A pool whose prefab is unset keeps a null list, so its getter must not be called;
		// getters called before Start has run also find null lists.
		if(pooledObjectType1!=null)
		{	
			pooledObjectsType1 = new List<GameObject>();
			
			for(int i=0; i< pooledAmountType1; i++)
			{
				GameObject obj = Instantiate(pooledObjectType1);
				obj.SetActive (false);
				pooledObjectsType1.Add(obj);
			}
		}
		
		if(pooledObjectType2!=null)
		{	
			pooledObjectsType2 = new List<GameObject>();
			
			for(int i=0; i< pooledAmountType2; i++)
			{
				GameObject obj = Instantiate(pooledObjectType2);
				obj.SetActive (false);
				pooledObjectsType2.Add(obj);
			}
		}

		if(pooledObjectType3!=null)
		{	
			pooledObjectsType3 = new List<GameObject>();
			
			for(int i=0; i< pooledAmountType3; i++)
			{
				GameObject obj = Instantiate(pooledObjectType3);
				obj.SetActive (false);
				pooledObjectsType3.Add(obj);
			}
		}

		if(pooledObjectType4!=null)
		{	
			pooledObjectsType4 = new List<GameObject>();
			
			for(int i=0; i< pooledAmountType4; i++)
			{
				GameObject obj = Instantiate(pooledObjectType4);
				obj.SetActive (false);
				pooledObjectsType4.Add(obj);
			}
		}

		if(pooledObjectType5!=null)
		{	
			pooledObjectsType5 = new List<GameObject>();
			
			for(int i=0; i< pooledAmountType5; i++)
			{
				GameObject obj = Instantiate(pooledObjectType5);
				obj.SetActive (false);
				pooledObjectsType5.Add(obj);
			}
		}

		if(pooledObjectType6!=null)
		{	
			pooledObjectsType6 = new List<GameObject>();
			
			for(int i=0; i< pooledAmountType6; i++)
			{
				GameObject obj = Instantiate(pooledObjectType6);
				obj.SetActive (false);
				pooledObjectsType6.Add(obj);
			}
		}

		if(pooledObjectType7!=null)
		{	
			pooledObjectsType7 = new List<GameObject>();
			
			for(int i=0; i< pooledAmountType7; i++)
			{
				GameObject obj = Instantiate(pooledObjectType7);
				obj.SetActive (false);
				pooledObjectsType7.Add(obj);
			}
		}
		
	}
	
	/// <summary>
	/// Returns the first inactive clone in list order without activating it. The caller must
	/// activate it, or the next call returns the same object. A grown clone is added and returned
	/// without being deactivated.
	/// </summary>
	public GameObject GetPooledObjectType1()
	{
		for(int i=0;i<pooledObjectsType1.Count;i++)
		{
			if(!pooledObjectsType1[i].activeInHierarchy)
			{
				return pooledObjectsType1[i];
			}
		}
			
		// Growth has no limit: each call made while every clone is active adds one more.
		if(willGrow)
		{
			GameObject obj = Instantiate(pooledObjectType1);
			pooledObjectsType1.Add (obj);
			return obj;
		}
		
		return null;
	}
	
	/// <summary>
	/// Types 2 to 7 repeat type 1's search-then-grow steps, each on its own list and prefab.
	/// </summary>
	public GameObject GetPooledObjectType2()
	{
		for(int i=0;i<pooledObjectsType2.Count;i++)
		{
			if(!pooledObjectsType2[i].activeInHierarchy)
			{
				return pooledObjectsType2[i];
			}
		}
			
		if(willGrow)
		{
			GameObject obj = Instantiate(pooledObjectType2);
			pooledObjectsType2.Add (obj);
			return obj;
		}
		
		return null;
	}

	public GameObject GetPooledObjectType3()
	{
		for(int i=0;i<pooledObjectsType3.Count;i++)
		{
			if(!pooledObjectsType3[i].activeInHierarchy)
			{
				return pooledObjectsType3[i];
			}
		}
			
		if(willGrow)
		{
			GameObject obj = Instantiate(pooledObjectType3);
			pooledObjectsType3.Add (obj);
			return obj;
		}
		
		return null;
	}

	public GameObject GetPooledObjectType4()
	{
		for(int i=0;i<pooledObjectsType4.Count;i++)
		{
			if(!pooledObjectsType4[i].activeInHierarchy)
			{
				return pooledObjectsType4[i];
			}
		}
			
		if(willGrow)
		{
			GameObject obj = Instantiate(pooledObjectType4);
			pooledObjectsType4.Add (obj);
			return obj;
		}
		
		return null;
	}

	public GameObject GetPooledObjectType5()
	{
		for(int i=0;i<pooledObjectsType5.Count;i++)
		{
			if(!pooledObjectsType5[i].activeInHierarchy)
			{
				return pooledObjectsType5[i];
			}
		}
			
		if(willGrow)
		{
			GameObject obj = Instantiate(pooledObjectType5);
			pooledObjectsType5.Add (obj);
			return obj;
		}
		
		return null;
	}

	public GameObject GetPooledObjectType6()
	{
		for(int i=0;i<pooledObjectsType6.Count;i++)
		{
			if(!pooledObjectsType6[i].activeInHierarchy)
			{
				return pooledObjectsType6[i];
			}
		}
			
		if(willGrow)
		{
			GameObject obj = Instantiate(pooledObjectType6);
			pooledObjectsType6.Add (obj);
			return obj;
		}
		
		return null;
	}

	public GameObject GetPooledObjectType7()
	{
		for(int i=0;i<pooledObjectsType7.Count;i++)
		{
			if(!pooledObjectsType7[i].activeInHierarchy)
			{
				return pooledObjectsType7[i];
			}
		}
			
		if(willGrow)
		{
			GameObject obj = Instantiate(pooledObjectType7);
			pooledObjectsType7.Add (obj);
			return obj;
		}
		
		return null;
	}
}
