/*
 * Declares contracts for sprites, UI objects, saving and cameras. IEZLinkedListItem and
 * ISpriteAnimatable expose settable prev and next links so implementers can be chained in doubly
 * linked lists, ISavable pairs producing and consuming a SaveDict, and ISpriteAggregator.Aggregate
 * receives the path, GUID and asset-loading delegates declared alongside.
 */
using Facebook.Unity;
using UnityEngine;

public interface IEZLinkedListItem<T>
{
	T next
	{
		get;
		set;
	}


	T prev
	{
		get;
		set;
	}
}

public interface IGUIScriptSelector
{
	/// <summary>
	/// The ref parameter lets an implementation read the caller's method string and replace it.
	/// </summary>
	UnityEngine.MonoBehaviour DrawScriptSelection(UnityEngine.MonoBehaviour script, ref string method);
}

public interface IRadioButton
{
	bool Value
	{
		get;
		set;
	}

	string name
	{
		get;
		set;
	}
}

public interface ISavable
{
	SaveDict GetSaveDict();
	void LoadSaveDict(SaveDict saveDict);
}

public interface ISpriteAggregator
{
	void Aggregate(PathFromGUIDDelegate guid2Path, LoadAssetDelegate load, GUIDFromPathDelegate path2Guid);
	UnityEngine.Texture2D[] SourceTextures { get; }
	CSpriteFrame[] SpriteFrames { get; }
	/// <summary>
	/// errString is an out parameter, so every implementation must assign it before returning, even
	/// on success.
	/// </summary>
	UnityEngine.Material GetPackedMaterial(out string errString);
	CSpriteFrame DefaultFrame { get; }
	void SetUVs(Rect uvs);

	UnityEngine.GameObject gameObject {get;}

	bool DoNotTrimImages { get; }
}

public interface ISpriteAnimatable 
{
	bool StepAnim(float time);
	ISpriteAnimatable prev {get;set;}
	ISpriteAnimatable next {get;set;}
}

public interface ISpriteMesh
{
	SpriteRoot sprite{get;set;}
	Texture texture{get;}
	Material material{get;}
	Vector3[] vertices{get;}
	Vector2[] uvs{get;}
	Vector2[] uvs2{get;}
	bool UseUV2{get;set;}
	
	void Init();
	void UpdateVerts();
	void UpdateUVs();
	void UpdateColors(Color color);
	void Hide(bool tf);
	bool IsHidden();
}

public interface ISpritePackable
{
	GameObject gameObject{get;}
	TextureAnim[] States{get;set;}
	SpriteRoot.ANCHOR_METHOD Anchor{get;}
	Color Color{get;set;}
	bool SupportsArbitraryAnimations{get;}
}

public interface IUIContainer : IUIObject, IEZDragDrop
{
	void AddChild(GameObject go);
	void RemoveChild(GameObject go);
	void AddSubject(GameObject go);
	void RemoveSubject(GameObject go);
}

public interface IUseCamera
{
	Camera RenderCamera { get; set; }
	void SetCamera();
	void SetCamera(Camera c);
}
