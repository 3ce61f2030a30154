// Stand-in for Il2CppDummyDll: the attributes that record where a member sat in an IL2CPP build.
// They carry their strings and do nothing else.
using System;

namespace Il2CppDummyDll
{
    public class TokenAttribute : Attribute
    {
        public string Token { get; set; }
    }

    public class AddressAttribute : Attribute
    {
        public string RVA { get; set; }

        public string Offset { get; set; }

        public string VA { get; set; }
    }

    public class FieldOffsetAttribute : Attribute
    {
        public string Offset { get; set; }
    }
}
