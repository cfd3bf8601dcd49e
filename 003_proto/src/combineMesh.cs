using UnityEngine;

public class combineMesh : MonoBehaviour {
	/// <summary>
	/// Merges the meshes of all child renderers into one mesh on this object, one submesh per
	/// child, each keeping its own material.
	/// </summary>
	public void Init(float _off){

		// Gathered before this object's own components are added, so the arrays hold the
		// children's alone.
		MeshRenderer[] render = GetComponentsInChildren<MeshRenderer>();//获取子物体的所有mr
		Material[] mat =new Material[render.Length];//创建一个材质数组，数量与mr相同
		for(int i=0;i<render.Length;i++)
		{
			mat[i]=render[i].sharedMaterial;//获取每个子物体的材质

		}

		MeshFilter[] filter=GetComponentsInChildren<MeshFilter> ();//获取子物体的mf
		CombineInstance[] combine = new CombineInstance[filter.Length];//构造combineInstanc
		for(int i=0;i<filter.Length;i++)
		{
			combine [i].mesh = filter [i].sharedMesh;//赋值子物体的mesh
			// World matrices are used, so the merged mesh is correct only while this object sits
			// at the world origin with no rotation or scale.
			combine [i].transform = filter[i].transform.localToWorldMatrix;//赋值子物体到世界矩阵的转换

			filter [i].gameObject.SetActive (false);//合并后隐藏原来的物体
		}

		gameObject.AddComponent<MeshFilter> ();//先添加场景需要的组件
		gameObject.AddComponent<MeshRenderer> ();//先添加场景需要的组件

		transform.GetComponent<MeshFilter> ().mesh = new Mesh ();//构造一个实例化的mesh添加到父物体上
		// mergeSubMeshes false keeps one submesh per child so the material array above lines up by
		// index.
		transform.GetComponent<MeshFilter> ().mesh.CombineMeshes (combine,false);//合并子物体的mesh




		transform.gameObject.SetActive (true);
		transform.GetComponent<MeshRenderer> ().sharedMaterials = mat;//将材质添加到父物体

		// Offsets by the grandparent's local position in x and z, cancelling it so the world-space
		// merged mesh lines up.
		this.transform.localPosition = new Vector3 (-transform.parent.parent.transform.localPosition.x, 0f, -transform.parent.parent.transform.localPosition.z);

	}
}
