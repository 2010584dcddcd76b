/*
 * Reads a tabtoy binary file (little-endian):
 *   file   := str("TABTOY") i32(version) str(buildId) record*
 *   record := i32(tag) i32(byteLen) field*      (a struct; the top level lists the tables' rows)
 *   field  := i32(tag) value                    tag = (type << 16) | order; 1 int32, 6 string, 7 bool
 *   str    := i32(byteLen) UTF-8 bytes; bool := one byte; a list repeats its tag once per element.
 * ReadTag returns -1 at the end of the current bound (the file, or the struct being read); reading
 * past that bound throws EndOfStreamException.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace tabtoy
{
    public delegate void DeserializeHandler<T>( T ins, DataReader reader );

    public class DataReader
    {
        public const string FileTag = "TABTOY";
        public const int Version = 2;

        BinaryReader _reader;
        Stack<long> _bounds = new Stack<long>( );

        public DataReader( Stream stream )
        {
            _reader = new BinaryReader( stream, Encoding.UTF8 );
            _bounds.Push( stream.Length );
        }

        long Position
        {
            get { return _reader.BaseStream.Position; }
        }

        void Consume( long size )
        {
            if ( size < 0 || Position + size > _bounds.Peek( ) )
            {
                throw new EndOfStreamException( "tabtoy: read out of bound at " + Position );
            }
        }

        public bool ReadHeader( )
        {
            try
            {
                if ( ReadString( ) != FileTag || ReadInt32( ) != Version )
                {
                    return false;
                }

                ReadString( ); // build id
                return true;
            }
            catch ( EndOfStreamException )
            {
                return false;
            }
        }

        public int ReadTag( )
        {
            if ( Position >= _bounds.Peek( ) )
            {
                return -1;
            }

            return ReadInt32( );
        }

        public int ReadInt32( )
        {
            Consume( 4 );
            return _reader.ReadInt32( );
        }

        public string ReadString( )
        {
            int len = ReadInt32( );
            Consume( len );
            return Encoding.UTF8.GetString( _reader.ReadBytes( len ) );
        }

        public bool ReadBool( )
        {
            Consume( 1 );
            return _reader.ReadBoolean( );
        }

        public T ReadStruct<T>( DeserializeHandler<T> handler ) where T : class, new( )
        {
            int len = ReadInt32( );
            Consume( len );
            long end = Position + len;

            _bounds.Push( end );
            T ins = new T( );
            handler( ins, this );
            _bounds.Pop( );

            _reader.BaseStream.Position = end;
            return ins;
        }
    }
}
