namespace WindowsApplication1.My
{
    // The default form instances that Visual Basic's My.Forms hands out.
    internal static class MyProject
    {
        internal static class Forms
        {
            private static WindowsApplication1.About _About;

            public static WindowsApplication1.About About
            {
                get
                {
                    if (_About == null || _About.IsDisposed)
                    {
                        _About = new WindowsApplication1.About();
                    }

                    return _About;
                }
            }
        }
    }
}
