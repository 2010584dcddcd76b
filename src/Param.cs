/// <summary>
/// Small value-type bundles of one to four ints, plus a string key/value pair, for passing several
/// values as one argument. As structs they are copied on assignment, and their defaults hold zeros
/// or nulls.
/// </summary>
public  struct Param1
{
    public int Value1;
    public Param1(int value1)
    {
        this.Value1 = value1;
    }
}

public  struct Param2
{
    public int Value1;
    public int Value2;
    public Param2(int value1,int value2)
    {
        this.Value1 = value1;
        this.Value2 = value2;
    }

}

public  struct Param3
{
    public int Value1;
    public int Value2;
    public int Value3;
    public Param3(int value1, int value2,int value3)
    {
        this.Value1 = value1;
        this.Value2 = value2;
        this.Value3 = value3;
    }

}

public  struct Param4
{
    public int Value1;
    public int Value2;
    public int Value3;
    public int Value4;
    public Param4(int value1, int value2, int value3,int value4)
    {
        this.Value1 = value1;
        this.Value2 = value2;
        this.Value3 = value3;
        this.Value4 = value4;
    }

}

public  struct ParamKV
{
	public string Key;
	public string Value;
	public ParamKV(string key,string val)
	{
		this.Key = key;
		this.Value = val;
	}
}
