namespace F210_
{
    internal enum BtnStatus
    {
        /// <summary>
        /// btnY2 (3) equals btn1 | btn2; btn3 skips to 4.
        /// </summary>
        btn1 = 1, btn2 = 2, btn3 = 4, btnY2 = 3, none = 0
    }

    internal enum Btn2or4
    {
        btn2Dian = 1, btn4Dian = 2, none = 0
    }
}
