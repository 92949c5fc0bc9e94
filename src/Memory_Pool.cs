/*
 * Keeps a fixed array of pre-made GameObject copies and hands them out by switching them on and
 * off instead of creating and destroying them. Create fills the table, each NewItem variant
 * activates the first inactive slot, RemoveItem and ClearItem deactivate slots, and Dispose
 * destroys every copy. i_useItemValue counts free slots: it starts at the pool size, drops on each
 * hand-out and rises on each return.
 */
using UnityEngine;
using System.Collections;

public class Memory_Pool : System.IDisposable, System.Collections.IEnumerable
{
	private Item[]		table;
	private int			i_useItemValue;

	class Item 
	{ 
		public bool is_active;
		public GameObject GObj_Item;
	}
	
	public Memory_Pool() { }

	/// <summary>
	/// Yields only active objects, in slot order, and nothing when the table is unset.
	/// </summary>
	public IEnumerator GetEnumerator()
	{
		if( table == null ) yield break;
		
		int				count	= 0;
		while( count < table.Length )
		{
			Item 		item	= table[count];
			if( item.is_active )
			{
				yield return item.GObj_Item;
			}				

			count++;
		}
	}
	
	public void Create(GameObject GObj_useItem, int i_useCount)
	{
		// Destroys any previous table first, so calling Create twice does not keep the old copies.
		Dispose();
		
		table			= new Item [ i_useCount ];	
		i_useItemValue	= i_useCount;
		
		for(int index = 0; index < i_useCount; index++)
		{
			Item	_item		= new Item();
			
			_item.is_active		= false;
			_item.GObj_Item		= Object.Instantiate( GObj_useItem ) as GameObject;
			_item.GObj_Item.SetActive(_item.is_active);
			
			table[index]		= _item;
		}
	}
	
	/// <summary>
	/// Same as the other Create, but parents each copy under Trans_parent.
	/// </summary>
	public void Create(Transform Trans_parent, GameObject GObj_useItem, int i_useCount)
	{
		Dispose();
		
		table			= new Item [ i_useCount ];	
		i_useItemValue	= i_useCount;
		
		for(int index = 0; index < i_useCount; index++)
		{
			Item	_item		= new Item();
			
			_item.is_active		= false;
			_item.GObj_Item		= Object.Instantiate( GObj_useItem ) as GameObject;
			_item.GObj_Item.transform.parent	= Trans_parent;
			_item.GObj_Item.SetActive(_item.is_active);
			
			table[index]		= _item;
		}
	}
	
	/// <summary>
	/// Returns the slot's object whether or not it is active, and null for an index past the end.
	/// </summary>
	public GameObject InitPos( int i_index )
	{
		if( i_index >= table.Length ) return null;
		
		return table[i_index].GObj_Item;
	}
	
	public GameObject NewItem()
	{
		if( table == null ) return null;
		
		// Linear scan for the first free slot; with every slot active, it returns null and the
		// count is unchanged.
		for(int index = 0; index < table.Length; index ++)
		{
			Item	newItem	= table[index];
			
			if( !newItem.is_active )
			{
				newItem.is_active	= true;
				newItem.GObj_Item.SetActive( newItem.is_active);

				i_useItemValue--;
				
				return newItem.GObj_Item;
			}
		}
		
		return null;
	}
	
	
	public GameObject NewItem( Vector3 Vec3_startPos )
	{
		if( table == null ) return null;
		
		for(int index = 0; index < table.Length; index ++)
		{
			Item	newItem	= table[index];
			
			if( !newItem.is_active )
			{
				newItem.is_active				= true;
				newItem.GObj_Item.SetActive( newItem.is_active);
				newItem.GObj_Item.transform.position		= Vec3_startPos;

				i_useItemValue--;
				
				return newItem.GObj_Item;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Also reparents the object and resets its scale, placing it in the parent's local space.
	/// </summary>
	public GameObject NewItem_Local( Vector3 Vec3_startPos , Transform Trans_parent)
	{
		if( table == null ) return null;
		
		for(int index = 0; index < table.Length; index ++)
		{
			Item	newItem	= table[index];
			
			if( !newItem.is_active )
			{
				newItem.is_active					= true;
				newItem.GObj_Item.SetActive( newItem.is_active);
				newItem.GObj_Item.transform.parent			= Trans_parent;
				newItem.GObj_Item.transform.localPosition	= Vec3_startPos;
				newItem.GObj_Item.transform.localScale		= Vector3.one;
				
				i_useItemValue--;
				
				return newItem.GObj_Item;
			}
		}
		
		return null;
	}
	
	public void RemoveItem(GameObject GObj_target)
	{
		// An object not from this pool is ignored, and the count stays as it is.
		if( table == null || GObj_target == null ) return;
		
		for(int index = 0; index < table.Length; index ++)
		{
			Item	useItem	= table[index];

			if( useItem.GObj_Item == GObj_target )
			{
				useItem.is_active		= false;
				useItem.GObj_Item.SetActive( useItem.is_active);
				
				i_useItemValue++;
				break;	
			}
		}
	}
	
	/// <summary>
	/// Counts free slots, not used ones: a pool of 100 with 30 handed out returns 70.
	/// </summary>
	public int CurUseItemCount()
	{
		return i_useItemValue;
	}
	
	public void ClearItem()
	{
		if( table == null ) return;
		
		for(int index = 0; index < table.Length; index ++)
		{
			Item	useItem	= table[index];
			
			// Each active item is freed and counted back, as RemoveItem does.
			if( useItem == null || !useItem.is_active) continue;
			
			useItem.is_active		= false;
			useItem.GObj_Item.SetActive(useItem.is_active);
			i_useItemValue++;
		}
	}
	
	public void Dispose()
	{
		if( table == null ) return;
		
		for(int index = 0; index < table.Length; index ++)
		{
			Item	useItem	= table[index];
			Object.Destroy(useItem.GObj_Item);
		}
		
		// With the table cleared, later NewItem calls return null until Create runs again.
		table 	= null;
	}
}
