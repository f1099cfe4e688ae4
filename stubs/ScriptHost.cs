// A plain stand-in for the script host's types, which no registry serves: only the members
// that src/API.cs uses, in the namespaces it uses.
using System.Collections.Generic;

namespace Sputnik
{
    public abstract class SPKDLLImport
    {
        public abstract string Name { get; }

        public abstract void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, bsn.GoldParser.Parser.IToken myToken);
    }

    public class SV
    {
        // dynamic, so that the casts in each Call convert whatever number or text the script passed.
        public dynamic RealSv;
    }

    public class ReturnStruct
    {
        public SV Sv = new SV();
    }

    public class STACK
    {
    }

    public class Computable
    {
        private readonly SV sv;

        public Computable(SV sv)
        {
            this.sv = sv;
        }

        public SV GetSv(STACK stack)
        {
            return sv;
        }
    }

    public static class DotNet
    {
        public static void ObjectToSv(SV sv, object value)
        {
            sv.RealSv = value;
        }
    }
}

namespace bsn.GoldParser.Parser
{
    public interface IToken
    {
    }
}
