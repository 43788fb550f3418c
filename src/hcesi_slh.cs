/*
 * Lazy singleton: the first read of Instance creates a GameObject that is kept across scene loads
 * and attaches this component to it.
 */
using UnityEngine;

public class hcesi_slh : MonoBehaviour {

	static private hcesi_slh instance=null;
	static public hcesi_slh Instance
	{
		get{
				if(instance==null)
				{
			GameObject go=new GameObject();
			            DontDestroyOnLoad(go);
						instance = go.AddComponent<hcesi_slh>();
						return instance;	
				}

			return instance;
		}
	}
	public string filepath="safafas";//加载的文件路径
	
}
