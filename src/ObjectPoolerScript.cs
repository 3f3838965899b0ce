/*
 * Keeps up to 24 separate pools of reusable GameObjects, one per prefab slot, so callers can reuse
 * copies instead of creating new ones each time. Awake stores this component in the static current
 * field. Start then fills each pool whose prefab slot is set with a fixed number of inactive
 * copies. Each GetPooledObjectTypeN method hands out the first copy in its pool that is not active
 * in the hierarchy. A copy counts as in use only while it is active, so callers activate what they
 * get and deactivate it to give it back; when no copy is free, the shared willGrow flag decides
 * whether a new copy is made and kept or null is returned.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolerScript : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so other scripts can reach the pool through ObjectPoolerScript.current.
	/// Reading it from another script's Awake may still see null, because the order of Awake calls
	/// between scripts is not fixed here. If several of these components exist, whichever ran Awake
	/// last is the one stored.
	/// </summary>
	public static ObjectPoolerScript current;
	/// <summary>
	/// Prefab slots, set in the Inspector. Slot N feeds pooledObjectsTypeN at Start and
	/// GetPooledObjectTypeN afterwards. A slot left null gets no pool.
	/// </summary>
	public GameObject pooledObjectType1;
	public GameObject pooledObjectType2;
	public GameObject pooledObjectType3;
	public GameObject pooledObjectType4;
	public GameObject pooledObjectType5;
	public GameObject pooledObjectType6;
	public GameObject pooledObjectType7;
	public GameObject pooledObjectType8;
	public GameObject pooledObjectType9;
	public GameObject pooledObjectType10;
	public GameObject pooledObjectType11;
	public GameObject pooledObjectType12;
	public GameObject pooledObjectType13;
	public GameObject pooledObjectType14;
	public GameObject pooledObjectType15;
	public GameObject pooledObjectType16;
	public GameObject pooledObjectType17;
	public GameObject pooledObjectType18;
	public GameObject pooledObjectType19;
	public GameObject pooledObjectType20;
	public GameObject pooledObjectType21;
	public GameObject pooledObjectType22;
	public GameObject pooledObjectType23;
	public GameObject pooledObjectType24;

	// put items here to store in the pool
	List<GameObject> pooledObjectsType1;
	/// <summary>
	/// Like the list above, each of these lists holds every copy ever made for its slot, whether in
	/// use or not. Copies are only added and never removed. A list stays null when its prefab slot
	/// was empty at Start.
	/// </summary>
	List<GameObject> pooledObjectsType2;
	List<GameObject> pooledObjectsType3;
	List<GameObject> pooledObjectsType4;
	List<GameObject> pooledObjectsType5;
	List<GameObject> pooledObjectsType6;
	List<GameObject> pooledObjectsType7;
	List<GameObject> pooledObjectsType8;
	List<GameObject> pooledObjectsType9;
	List<GameObject> pooledObjectsType10;
	List<GameObject> pooledObjectsType11;
	List<GameObject> pooledObjectsType12;
	List<GameObject> pooledObjectsType13;
	List<GameObject> pooledObjectsType14;
	List<GameObject> pooledObjectsType15;
	List<GameObject> pooledObjectsType16;
	List<GameObject> pooledObjectsType17;
	List<GameObject> pooledObjectsType18;
	List<GameObject> pooledObjectsType19;
	List<GameObject> pooledObjectsType20;
	List<GameObject> pooledObjectsType21;
	List<GameObject> pooledObjectsType22;
	List<GameObject> pooledObjectsType23;
	List<GameObject> pooledObjectsType24;
	

	// customize myself
	public int pooledAmountType1 = 20;
	/// <summary>
	/// These per-slot sizes are read once, in Start; changing one later neither adds nor removes
	/// copies. Zero or a negative value leaves the pool empty, so the first request for that slot
	/// goes straight to the growth path.
	/// </summary>
	public int pooledAmountType2 = 5;
	public int pooledAmountType3 = 1;
	public int pooledAmountType4 = 10;
	public int pooledAmountType5 = 10;
	public int pooledAmountType6 = 10;
	public int pooledAmountType7 = 10;
	public int pooledAmountType8 = 10;
	public int pooledAmountType9 = 10;
	public int pooledAmountType10 = 10;
	public int pooledAmountType11 = 10;
	public int pooledAmountType12 = 10;
	public int pooledAmountType13 = 10;
	public int pooledAmountType14 = 10;
	public int pooledAmountType15 = 10;
	public int pooledAmountType16 = 10;
	public int pooledAmountType17 = 10;
	public int pooledAmountType18 = 10;
	public int pooledAmountType19 = 10;
	public int pooledAmountType20 = 10;
	public int pooledAmountType21 = 10;
	public int pooledAmountType22 = 10;
	public int pooledAmountType23 = 10;
	public int pooledAmountType24 = 10;
	/// <summary>
	/// Shared by all 24 pools. When true, a pool grows by one copy each time a request finds every
	/// copy active. When false, the Get methods return null instead, so callers must check for
	/// null.
	/// </summary>
	public bool willGrow = true;

	/// <summary>
	/// Runs before any Start in the same scene load, so Start-time callers can find current. The
	/// pools themselves are not filled until this component's Start runs, and a Get call made
	/// before then finds a null list and throws.
	/// </summary>
	void Awake()
	{
		// define my attributes
		current = this;
	}

	// Use this for initialization
	void Start () 
	{
		// Pool Of Objects #1
		if (pooledObjectType1 != null)
		{
			// The list is created only here, inside the null check, which is why an empty slot
			// leaves its list null for good.
			pooledObjectsType1 = new List<GameObject>();
			// With pooledAmountType1 at its default of 20, this loop makes 20 inactive copies up
			// front.
			for (int i = 0; i < pooledAmountType1; i++)
			{
				// Instantiate with only the prefab gives a copy with no parent, at the prefab's
				// own position and rotation, so callers set the transform when they take the copy.
				GameObject obj = Instantiate (pooledObjectType1);
				// Deactivating marks the copy as free, because the Get methods treat any object
				// that is not active in the hierarchy as available.
				obj.SetActive (false);
				pooledObjectsType1.Add (obj);
			}
		}

		// Pool Of Objects #2
		if (pooledObjectType2 != null)
		{
			pooledObjectsType2 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType2; i++)
			{
				GameObject obj = Instantiate (pooledObjectType2);
				obj.SetActive (false);
				pooledObjectsType2.Add (obj);
			}
		}

		// Pool Of Objects #3
		if (pooledObjectType3 != null)
		{
			// Slot 3 defaults to a single copy. The first request returns it; a second request
			// made while that copy is still active creates a second copy, if willGrow is set.
			pooledObjectsType3 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType3; i++)
			{
				GameObject obj = Instantiate (pooledObjectType3);
				obj.SetActive (false);
				pooledObjectsType3.Add (obj);
			}
		}

		// Pool Of Objects #4
		if (pooledObjectType4 != null)
		{
			pooledObjectsType4 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType4; i++)
			{
				GameObject obj = Instantiate (pooledObjectType4);
				obj.SetActive (false);
				pooledObjectsType4.Add (obj);
			}
		}
			
		// Pool Of Objects #5
		if (pooledObjectType5 != null)
		{
			pooledObjectsType5 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType5; i++)
			{
				GameObject obj = Instantiate (pooledObjectType5);
				obj.SetActive (false);
				pooledObjectsType5.Add (obj);
			}
		}

		// Pool Of Objects #6
		if (pooledObjectType6 != null)
		{
			pooledObjectsType6 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType6; i++)
			{
				GameObject obj = Instantiate (pooledObjectType6);
				obj.SetActive (false);
				pooledObjectsType6.Add (obj);
			}
		}

		// Pool Of Objects #7
		if (pooledObjectType7 != null)
		{
			pooledObjectsType7 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType7; i++)
			{
				GameObject obj = Instantiate (pooledObjectType7);
				obj.SetActive (false);
				pooledObjectsType7.Add (obj);
			}
		}
			
		// Pool Of Objects #8
		if (pooledObjectType8 != null)
		{
			pooledObjectsType8 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType8; i++)
			{
				GameObject obj = Instantiate (pooledObjectType8);
				obj.SetActive (false);
				pooledObjectsType8.Add (obj);
			}
		}

		// Pool Of Objects #9
		if (pooledObjectType9 != null)
		{
			pooledObjectsType9 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType9; i++)
			{
				GameObject obj = Instantiate (pooledObjectType9);
				obj.SetActive (false);
				pooledObjectsType9.Add (obj);
			}
		}

		// Pool Of Objects #10
		if (pooledObjectType10 != null)
		{
			pooledObjectsType10 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType10; i++)
			{
				GameObject obj = Instantiate (pooledObjectType10);
				obj.SetActive (false);
				pooledObjectsType10.Add (obj);
			}
		}

		// Pool Of Objects #11
		if (pooledObjectType11 != null)
		{
			pooledObjectsType11 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType11; i++)
			{
				GameObject obj = Instantiate (pooledObjectType11);
				obj.SetActive (false);
				pooledObjectsType11.Add (obj);
			}
		}

		// Pool Of Objects #12
		if (pooledObjectType12 != null)
		{
			pooledObjectsType12 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType12; i++)
			{
				GameObject obj = Instantiate (pooledObjectType12);
				obj.SetActive (false);
				pooledObjectsType12.Add (obj);
			}
		}

		// Pool Of Objects #13
		if (pooledObjectType13 != null)
		{
			pooledObjectsType13 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType13; i++)
			{
				GameObject obj = Instantiate (pooledObjectType13);
				obj.SetActive (false);
				pooledObjectsType13.Add (obj);
			}
		}

		// Pool Of Objects #14
		if (pooledObjectType14 != null)
		{
			pooledObjectsType14 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType14; i++)
			{
				GameObject obj = Instantiate (pooledObjectType14);
				obj.SetActive (false);
				pooledObjectsType14.Add (obj);
			}
		}

		// Pool Of Objects #15
		if (pooledObjectType15 != null)
		{
			pooledObjectsType15 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType15; i++)
			{
				GameObject obj = Instantiate (pooledObjectType15);
				obj.SetActive (false);
				pooledObjectsType15.Add (obj);
			}
		}

		// Pool Of Objects #16
		if (pooledObjectType16 != null)
		{
			pooledObjectsType16 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType16; i++)
			{
				GameObject obj = Instantiate (pooledObjectType16);
				obj.SetActive (false);
				pooledObjectsType16.Add (obj);
			}
		}

		// Pool Of Objects #17
		if (pooledObjectType17 != null)
		{
			pooledObjectsType17 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType17; i++)
			{
				GameObject obj = Instantiate (pooledObjectType17);
				obj.SetActive (false);
				pooledObjectsType17.Add (obj);
			}
		}

		// Pool Of Objects #18
		if (pooledObjectType18 != null)
		{
			pooledObjectsType18 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType18; i++)
			{
				GameObject obj = Instantiate (pooledObjectType18);
				obj.SetActive (false);
				pooledObjectsType18.Add (obj);
			}
		}

		// Pool Of Objects #19
		if (pooledObjectType19 != null)
		{
			pooledObjectsType19 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType19; i++)
			{
				GameObject obj = Instantiate (pooledObjectType19);
				obj.SetActive (false);
				pooledObjectsType19.Add (obj);
			}
		}

		// Pool Of Objects #20
		if (pooledObjectType20 != null)
		{
			pooledObjectsType20 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType20; i++)
			{
				GameObject obj = Instantiate (pooledObjectType20);
				obj.SetActive (false);
				pooledObjectsType20.Add (obj);
			}
		}

		// Pool Of Objects #21
		if (pooledObjectType21 != null)
		{
			pooledObjectsType21 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType21; i++)
			{
				GameObject obj = Instantiate (pooledObjectType21);
				obj.SetActive (false);
				pooledObjectsType21.Add (obj);
			}
		}

		// Pool Of Objects #22
		if (pooledObjectType22 != null)
		{
			pooledObjectsType22 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType22; i++)
			{
				GameObject obj = Instantiate (pooledObjectType22);
				obj.SetActive (false);
				pooledObjectsType22.Add (obj);
			}
		}

		// Pool Of Objects #23
		if (pooledObjectType23 != null)
		{
			pooledObjectsType23 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType23; i++)
			{
				GameObject obj = Instantiate (pooledObjectType23);
				obj.SetActive (false);
				pooledObjectsType23.Add (obj);
			}
		}

		// Pool Of Objects #24
		if (pooledObjectType24 != null)
		{
			// The last of 24 identical blocks, which differ only in slot number. A new slot needs
			// its own prefab field, list, amount, a block here and a matching Get method.
			pooledObjectsType24 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType24; i++)
			{
				GameObject obj = Instantiate (pooledObjectType24);
				obj.SetActive (false);
				pooledObjectsType24.Add (obj);
			}
		}

	}

	/* Public Methods */
	/* Get Pool Of Items */

	// Object Pool #1
	public GameObject GetPooledObjectType1() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType1.Count; i++)
		{
			// The scan starts at index 0 on every call; with 20 copies of which the first 19 are
			// active, the 20th is found after 19 checks. activeInHierarchy is also false for an
			// active copy under an inactive parent, so a copy reparented that way is handed out
			// again as free.
			if (!pooledObjectsType1[i].activeInHierarchy)
			{
				// The copy is returned still inactive and still in the list. Only the caller's
				// activation keeps the next call from returning the same object.
				return pooledObjectsType1[i];
			}
		}

		// Reached only when every copy is active, which includes an empty list.
		if (willGrow)
		{
			// Unlike the copies made in Start, this one is not deactivated, so it keeps the
			// prefab's active state. Adding it to the list lets it be reused once the caller
			// deactivates it. For example, with 20 copies all active, the next call creates copy
			// 21 and the list grows to 21.
			GameObject obj = Instantiate (pooledObjectType1);
			pooledObjectsType1.Add (obj);
			return obj;
		}
		// Null means every copy is in use and willGrow is off; the request is not queued or
		// retried.
		return null;
	}

	// Object Pool #2
	public GameObject GetPooledObjectType2() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType2.Count; i++)
		{
			if (!pooledObjectsType2[i].activeInHierarchy)
			{
				return pooledObjectsType2[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType2);
			pooledObjectsType2.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #3
	public GameObject GetPooledObjectType3() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType3.Count; i++)
		{
			if (!pooledObjectsType3[i].activeInHierarchy)
			{
				return pooledObjectsType3[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType3);
			pooledObjectsType3.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #4
	public GameObject GetPooledObjectType4() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType4.Count; i++)
		{
			if (!pooledObjectsType4[i].activeInHierarchy)
			{
				return pooledObjectsType4[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType4);
			pooledObjectsType4.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #5
	public GameObject GetPooledObjectType5() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType5.Count; i++)
		{
			if (!pooledObjectsType5[i].activeInHierarchy)
			{
				return pooledObjectsType5[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType5);
			pooledObjectsType5.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #6
	public GameObject GetPooledObjectType6() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType6.Count; i++)
		{
			// Same scan as pool 1. It throws if slot 6 had no prefab at Start, because its list is
			// still null.
			if (!pooledObjectsType6[i].activeInHierarchy)
			{
				return pooledObjectsType6[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType6);
			pooledObjectsType6.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #7
	public GameObject GetPooledObjectType7() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType7.Count; i++)
		{
			if (!pooledObjectsType7[i].activeInHierarchy)
			{
				return pooledObjectsType7[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType7);
			pooledObjectsType7.Add (obj);
			return obj;
		}
		return null;
	}
	
	// Object Pool #8
	public GameObject GetPooledObjectType8() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType8.Count; i++)
		{
			if (!pooledObjectsType8[i].activeInHierarchy)
			{
				return pooledObjectsType8[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType8);
			pooledObjectsType8.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #9
	public GameObject GetPooledObjectType9() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType9.Count; i++)
		{
			// With the default amount of 10, an eleventh copy is created only once all 10 copies
			// are active at the same time.
			if (!pooledObjectsType9[i].activeInHierarchy)
			{
				return pooledObjectsType9[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType9);
			pooledObjectsType9.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #10
	public GameObject GetPooledObjectType10() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType10.Count; i++)
		{
			if (!pooledObjectsType10[i].activeInHierarchy)
			{
				return pooledObjectsType10[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType10);
			pooledObjectsType10.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #11
	public GameObject GetPooledObjectType11() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType11.Count; i++)
		{
			if (!pooledObjectsType11[i].activeInHierarchy)
			{
				return pooledObjectsType11[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType11);
			pooledObjectsType11.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #12
	public GameObject GetPooledObjectType12() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType12.Count; i++)
		{
			if (!pooledObjectsType12[i].activeInHierarchy)
			{
				return pooledObjectsType12[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType12);
			pooledObjectsType12.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #13
	public GameObject GetPooledObjectType13() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType13.Count; i++)
		{
			if (!pooledObjectsType13[i].activeInHierarchy)
			{
				return pooledObjectsType13[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType13);
			pooledObjectsType13.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #14
	public GameObject GetPooledObjectType14() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType14.Count; i++)
		{
			if (!pooledObjectsType14[i].activeInHierarchy)
			{
				return pooledObjectsType14[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType14);
			pooledObjectsType14.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #15
	public GameObject GetPooledObjectType15() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType15.Count; i++)
		{
			if (!pooledObjectsType15[i].activeInHierarchy)
			{
				return pooledObjectsType15[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType15);
			pooledObjectsType15.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #16
	public GameObject GetPooledObjectType16() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType16.Count; i++)
		{
			if (!pooledObjectsType16[i].activeInHierarchy)
			{
				return pooledObjectsType16[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType16);
			pooledObjectsType16.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #17
	public GameObject GetPooledObjectType17() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType17.Count; i++)
		{
			if (!pooledObjectsType17[i].activeInHierarchy)
			{
				return pooledObjectsType17[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType17);
			pooledObjectsType17.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #18
	public GameObject GetPooledObjectType18() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType18.Count; i++)
		{
			if (!pooledObjectsType18[i].activeInHierarchy)
			{
				return pooledObjectsType18[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType18);
			pooledObjectsType18.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #19
	public GameObject GetPooledObjectType19() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType19.Count; i++)
		{
			if (!pooledObjectsType19[i].activeInHierarchy)
			{
				return pooledObjectsType19[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType19);
			pooledObjectsType19.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #20
	public GameObject GetPooledObjectType20() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType20.Count; i++)
		{
			if (!pooledObjectsType20[i].activeInHierarchy)
			{
				return pooledObjectsType20[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType20);
			pooledObjectsType20.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #21
	public GameObject GetPooledObjectType21() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType21.Count; i++)
		{
			if (!pooledObjectsType21[i].activeInHierarchy)
			{
				return pooledObjectsType21[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType21);
			pooledObjectsType21.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #22
	public GameObject GetPooledObjectType22() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType22.Count; i++)
		{
			if (!pooledObjectsType22[i].activeInHierarchy)
			{
				return pooledObjectsType22[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType22);
			pooledObjectsType22.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #23
	public GameObject GetPooledObjectType23() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType23.Count; i++)
		{
			if (!pooledObjectsType23[i].activeInHierarchy)
			{
				return pooledObjectsType23[i];
			}
		}

		if (willGrow)
		{
			GameObject obj = Instantiate (pooledObjectType23);
			pooledObjectsType23.Add (obj);
			return obj;
		}
		return null;
	}

	// Object Pool #24
	public GameObject GetPooledObjectType24() 
	{
		// returns appropriate item from the pool
		for (int i = 0; i < pooledObjectsType24.Count; i++)
		{
			if (!pooledObjectsType24[i].activeInHierarchy)
			{
				// As in every pool, the copy comes back inactive, so two calls made without
				// activating the first result in between return the same object.
				return pooledObjectsType24[i];
			}
		}

		if (willGrow)
		{
			// Growth uses whatever prefab is in slot 24 at call time. If the slot is reassigned
			// after Start, copies of the new prefab end up in the same list as the old ones.
			GameObject obj = Instantiate (pooledObjectType24);
			pooledObjectsType24.Add (obj);
			return obj;
		}
		return null;
	}
}
