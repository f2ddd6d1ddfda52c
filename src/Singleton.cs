/**********************
全局管理器模板
**********************/

using UnityEngine;
/// <summary>
/// 作为挂载控制
/// 写了个抽象,只允许继承
/// </summary>
public abstract class DDOLSingleton<T> : MonoBehaviour where T : DDOLSingleton<T>
{
	/// <summary>
	/// Static per closed generic type, so each T keeps its own instance.
	/// </summary>
	protected static T _Instance = null;

	protected DDOLSingleton(){}

    /// <summary>
    /// 静态构造函数,没有访问限制修饰符(控制带来的安全性太差,如private会无法访问)
    /// 一个类只执行一次
    /// 或者这里进行初始化
    /// </summary>
    static DDOLSingleton(){}

    public static T Instance
    {
        get
        {
            // On first access it finds or creates one GameObject named "DDOLGameObject", kept
            // across scene loads. Every DDOLSingleton type adds its component to that shared
            // object.
            if (null == _Instance)
            {
                GameObject go = GameObject.Find("DDOLGameObject");
                if(null == go)
                {
                    go = new GameObject("DDOLGameObject");
                    DontDestroyOnLoad(go);
                }
                _Instance = go.AddComponent<T>();
            }

            return _Instance;
        }
    }

    void OnApplicationQuit()
    {
        // Clearing on quit makes any later access add a new component.
        _Instance = null;
    }
}



/// <summary>
/// 不作为mono继承的模板类,它是一个C#类
/// 适用于C#的对象
/// 实例不会带来过多的资源(有些玩意实例太多太耗资源)
/// </summary>
public abstract class Singleton<T> where T : class, new()
{
    protected static T _Instance = null;

    /// <summary>
    /// A second construction of T, such as new T() after Instance was read, throws here.
    /// </summary>
    protected Singleton()
    {
        //这里先判定是为了不让已经实例了对象的访问继续使用构造函数
        if (Singleton<T>._Instance != null)
        {
            throw (new SingletonException("This " + typeof(T).ToString() + " Singleton Instance is not null !!!"));
        }
        Init();

    }

    static Singleton() { }

    public static T Instance
    {
        get
        {
            if (Singleton<T>._Instance == null)
            {
                // The base constructor calls the virtual Init before this assignment. If Init read
                // T.Instance it would find null and recurse into another construction.
                Singleton<T>._Instance = System.Activator.CreateInstance<T>();
            }

            return Singleton<T>._Instance;
        }
    }

    public virtual void Init() { }

}

/// <summary>
/// 错误提示
/// 自定义的错误提示,其实没啥用,用throw 输出报错即可
/// </summary>
public class SingletonException : System.Exception
{
    public SingletonException(string msg) : base(msg) { }
}
