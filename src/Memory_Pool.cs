/*
 * Keeps a fixed array of inactive clones of one prefab and hands them out without further
 * instantiation. Each slot pairs a clone with an in-use flag that is mirrored into the clone's
 * active state. Newitem claims the first free slot, and RestItem frees the slot holding a given
 * object. Clear frees every slot, and enumeration yields only the clones in use. Every Create
 * overload first calls Dispose, so rebuilding the pool destroys the previous clones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Memory_Pool : System.IDisposable, IEnumerable {


	/// <summary>
	/// One pool slot; is_active is kept equal to whether GObj_item is active.
	/// </summary>
	private class Item
	{
		public bool is_active;
		public GameObject GObj_item;
	}
	
	private Item [] table;
	public void Create(GameObject GObj_createItem, int i_createCount)
    {
		// Destroys any clones from an earlier Create before the table is replaced.
		Dispose ();
		// A count of 0 gives an empty pool whose Newitem always returns null.
		this.table = new Item[i_createCount];
		for( int i_index = 0; i_index < i_createCount; i_index ++)
		{
			Item item = new Item();
			item.is_active = false;
			item.GObj_item = GameObject.Instantiate(GObj_createItem) as GameObject;
			item.GObj_item.SetActive(item.is_active);
			this.table[i_index] = item;
		}
	}

	public void Create(GameObject GObj_createItem, int i_createCount, Transform Trans_parent)
    {
		Dispose ();
		this.table = new Item[i_createCount];
		for( int i_index = 0; i_index < i_createCount; i_index ++)
		{
			Item item = new Item();
			item.is_active = false;
			item.GObj_item = GameObject.Instantiate(GObj_createItem) as GameObject;
			// Assigning transform.parent keeps each clone's world position under the new parent.
			item.GObj_item.transform.parent = Trans_parent;
			item.GObj_item.SetActive(item.is_active);
			this.table[i_index] = item;
		}
	}
	
	public void Create(GameObject GObj_createItem, int i_createCount, Transform Trans_parent, string Str_name)
    {
		Dispose ();
		this.table = new Item[i_createCount];
		for( int i_index = 0; i_index < i_createCount; i_index ++)
		{
			Item item = new Item();
			item.is_active = false;
			item.GObj_item = GameObject.Instantiate(GObj_createItem) as GameObject;
			item.GObj_item.transform.parent = Trans_parent;
			// Every clone gets the same name.
			item.GObj_item.name = Str_name.ToString();
			item.GObj_item.SetActive(item.is_active);
			this.table[i_index] = item;
		}
	}
	
	public void Dispose()
    {
		if (this.table == null) 
		{
			return;
		}

		for( int i_index = 0; i_index < this.table.Length; i_index ++)
		{
			Item item = this.table[i_index];
			GameObject.Destroy(item.GObj_item);
		}
		// After this the table is null, so Newitem returns null and the other methods return
		// without doing anything until Create is called again.
		this.table = null;
	}

	/// <summary>
	/// A linear scan from the first slot; when every slot is in use it returns null instead of
	/// growing the pool.
	/// </summary>
	public GameObject Newitem()
	{

		if (this.table == null) 
		{
			return null;
		}
		for( int i_index = 0; i_index < this.table.Length; i_index ++)
		{
			Item item = this.table[i_index];
			if(!item.is_active)
			{
			
				item.is_active = true;
				item.GObj_item.SetActive(item.is_active);
				return item.GObj_item;
			}
		}
		return null;
	}
	
	public void RestItem(GameObject GObj_rest)
	{
		if (this.table == null || GObj_rest == null) 
		{
			return;
		}
		// An object that is not in the pool is ignored, and the scan stops at the first match.
		for(int i_index = 0; i_index < this.table.Length; i_index ++ )
		{
			Item item = this.table[i_index];
			if( item.GObj_item == GObj_rest)
			{
				item.is_active  = false;
				item.GObj_item.SetActive(item.is_active);
				break;
			}
		}
	}
	
	public void Clear()
	{
		if (this.table == null) 
		{
			return;
		}
		for (int i_index = 0; i_index < this.table.Length; i_index ++) {
			Item item = this.table[i_index];
			// Only slots in use are passed to RestItem, which searches the table again for the
			// slot.
			if(item.is_active)
			{
				RestItem(item.GObj_item);
			}
		}
	
	}

	    /// <summary>
	    /// The table is read lazily, so clones claimed or freed during enumeration can change what
	    /// is yielded.
	    /// </summary>
	    public IEnumerator GetEnumerator()
    {
        if (this.table == null)
            yield break;
        for (int i_index = 0; i_index < this.table.Length; i_index++)
        {
            Item item = this.table[i_index];
            if (item.is_active)
                yield return item.GObj_item;
        }
    }
}
