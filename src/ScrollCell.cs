/*
 * Base for cells recycled by ScrollLoopController, holding the owning controller, the bound data
 * item and its index; init stores them without calling configureCellData, while setting DataObject
 * calls it, so subclasses refresh in configureCellData.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollCell : MonoBehaviour {
    ScrollLoopController controller;
    object dataObject;
    int dataIndex;

    /// <summary>
    ///   cell绑定的数据
    /// </summary>
    public object DataObject {
        get {
            return dataObject;
        }
        set {
            dataObject = value;
            configureCellData ();
        }
    }

    public int DataIndex {
        get {
            return dataIndex;
        }
    }

    public ScrollLoopController Controller {
        get {
            return controller;
        }
    }




    /// <param name="data"> Data.</param>
    /// <param name="index"> 在数据集合中的序号index.</param>
    public void init (ScrollLoopController controller, object data, int index) {
        // ScrollLoopController.ShowCell passes null here, so Controller can be null.
        this.controller = controller;
        this.dataObject = data;
        this.dataIndex = index;
    }

    public virtual void configureCellData () {

    }
}
