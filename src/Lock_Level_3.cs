/// <summary>
/// Five level components, each storing its own instance in a static go field during Awake so other
/// code can reach that level directly.
/// </summary>
public class _Level_3_1 : _Level_Base
{
    /// <summary>
    /// Null until Awake runs; if several instances exist, the last one awakened is kept.
    /// </summary>
    public static _Level_3_1 go;

    void Awake()
    {
        go = this;
    }
}
public class _Level_3_2 : _Level_Base
{
    public static _Level_3_2 go;

    void Awake()
    {
        go = this;
    }
}
public class _Level_3_3 : _Level_Base
{
    public static _Level_3_3 go;

    void Awake()
    {
        go = this;
    }
}
public class _Level_3_4 : _Level_Base
{
    public static _Level_3_4 go;

    void Awake()
    {
        go = this;
    }
}
public class _Level_3_5 : _Level_Base
{
    public static _Level_3_5 go;

    void Awake()
    {
        go = this;
    }
}
