namespace F210_
{
    /// <summary>
    /// 距离单位；KM 和 M 的值是由公里换算的倍数（FormWave 直接乘以该值）
    /// </summary>
    public enum EnumDisUint
    {
        KM = 1,
        FT = 2,
        Mi = 3,
        M = 1000
    }
}
