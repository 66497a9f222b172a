/*
 * Keeps a stack of open menu objects on the scene object tagged as menu manager. Static calls find
 * that component by tag, push menus with showMenu, and destroy them newest first with removeFirst
 * or removeAll.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	private static MenuManager s_cache;

	List<GameObject> listMenus = new List<GameObject>();

	public static void showMenu(GameObject menu){
		MenuManager mm = getMenuManager();
		if(mm !=null){
			mm.listMenus.Add(menu);
		}
	}

	/// <summary>
	/// Pops the most recently shown menu, not the oldest one. An empty list is left as is.
	/// </summary>
	public static void removeFirst(){
		MenuManager mm = getMenuManager();
		if(mm !=null && mm.listMenus.Count>0){
			GameObject menu = mm.listMenus[mm.listMenus.Count-1];
			mm.listMenus.RemoveAt(mm.listMenus.Count-1);
			Destroy(menu);
		}
	}

	public static void removeAll(){
		MenuManager mm = getMenuManager();
		if(mm !=null){
			while(mm.listMenus.Count>0){
				GameObject menu = mm.listMenus[mm.listMenus.Count-1];
				mm.listMenus.RemoveAt(mm.listMenus.Count-1);
				Destroy(menu);
			}
		}
	}

	/// <summary>
	/// The component is cached after the first successful lookup. When no tagged object exists,
	/// null is returned and the search repeats on the next call.
	/// </summary>
	public static MenuManager getMenuManager(){
		if(s_cache==null){
			GameObject obj = GameObject.FindGameObjectWithTag(Tags.MENUMANAGER);
			if(obj!=null){
				s_cache = obj.GetComponent<MenuManager>();
			}
		}
		return s_cache;
	}
}
