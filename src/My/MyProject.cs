namespace WindowsApplication1.My;

// Visual Basic's My.Forms: one instance a form, new once the last was closed.
internal static class MyProject
{
    internal static class Forms
    {
        private static About _About;

        public static About About
        {
            get
            {
                if (_About == null || _About.IsDisposed)
                    _About = new About();
                return _About;
            }
        }
    }
}
