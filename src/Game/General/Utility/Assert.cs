/*
 * Provides IsTrue, which throws the nested AssertException when it is given false.
 */
using UnityEngine;

public class Assert {
    public static void IsTrue(bool b)
    {
        if (!b)
        {
            throw new AssertException("断言:条件不满足");
        }
    }

    public class AssertException : System.Exception
    {
        public AssertException(string message) : base(message) { }

    }
}
