using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects the hit effects requested in a frame. In LateUpdate it merges those less than 1 unit
/// apart, spawns the ones left from pool "p", then clears the list.
/// </summary>
public class CFXListCtrl : MonoBehaviour {
    public static CFXListCtrl instance;
    public Dictionary<string, CFXObject> cfxDic = new Dictionary<string, CFXObject>();
    public List<CFXObject> cfxList = new List<CFXObject>();

    void Awake() {
        instance = this;
    }
    
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void LateUpdate() {
        if (cfxList != null && cfxList.Count != 0) {
            calculateInPoint();
            cfxList.Clear();
        }
    }

    void OnDestroy() {
        instance = null;
    }

    /// <summary>
    /// Effects added in the same frame are merged with each other before anything spawns.
    /// </summary>
    public void addCFX(CFXObject cfx) {
        cfxList.Add(cfx);
    }

    //计算重合的点再集中显示
    void calculateInPoint() {
        if (cfxList.Count == 1) {

        } else if (cfxList.Count >= 2) {
            for (int i = 0; i < cfxList.Count - 1; i++) {
                for (int j = i + 1; j < cfxList.Count; j++) {
                    // Of two effects less than 1 unit apart, the lighter one is removed. On equal
                    // weight, the one at index1 is removed.
                    // After a removal the comparisons for index i start again, as the list has shifted.
                    if (Vector3.Distance(cfxList[i].position, cfxList[j].position) < 1f) {
                        calculateWeightAndMove(cfxList, i, j);
                        j = i;
                    }
                }
            }
        }

        for (int i = 0; i < cfxList.Count; i++) {
            // Entries with no VFXGO are dropped without spawning anything.
            if (cfxList[i].VFXGO != null) {
                PathologicalGames.PoolManager.Pools["p"].Spawn(cfxList[i].VFXGO, cfxList[i].position, Quaternion.identity);
            }
        }
        
    }
    /// <summary>
    /// 根据重量计算位置信息
    /// </summary>
    /// <param name="list"></param>
    /// <param name="index0">当前指向整个列表进行比较的索引</param>
    /// <param name="index1">被比较的索引</param>
    void calculateWeightAndMove(List<CFXObject> list, int index0, int index1) {
        if (list != null && list.Count > index0 && list.Count > index1) {
            if (list[index0].weight < list[index1].weight) {
                list.RemoveAt(index0);
            } else {
                list.RemoveAt(index1);
            }
        }
    }
    
}

/// <summary>
/// One requested effect. weight decides which effect survives a merge, and name is not read by the
/// merge.
/// </summary>
public class CFXObject {
    public string name;
    public Vector3 position;
    public int weight;
    public GameObject VFXGO;

    public CFXObject() { }
    public CFXObject(string name, Vector3 position, int weight, GameObject go = null) {
        this.name = name;
        this.position = position;
        this.weight = weight;
        this.VFXGO = go;
    }
    public void setCFXObject(string name, Vector3 position, int weight, GameObject go = null) {
        this.name = name;
        this.position = position;
        this.weight = weight;
        this.VFXGO = go;
    }
}
