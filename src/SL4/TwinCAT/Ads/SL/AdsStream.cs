namespace TwinCAT.Ads.SL
{
	using System;
	using System.IO;

    ///<summary>
    ///Implements a stream backed by a byte array. Same as MemoryStream, but adds an origin property
    ///that holds the offset of the stream within the provided buffer.
    ///</summary>
    public class AdsStream : MemoryStream
    {
        #region Fields

        ///<summary>
        ///Defines the origin of the stream. It is used as an offset for the stream
        ///</summary>
        protected int origin;

        #endregion Fields

        #region Constructors
        ///<summary>
        ///Initializes a new instance of the AdsStream class with an expandable capacity initialized to zero
        ///</summary>
        public AdsStream() : base()
        {

        }

        ///<summary>
        ///Initializes a new instance of the AdsStream class backed by a new byte array of the size provided
        ///</summary>
        ///<param name="length">Sets the amount of bytes this stream should be able to hold</param>
        public AdsStream(int length) : base(new byte[length], 0, length, true, true)
        {

        }

        ///<summary>
        ///Initializes a new instance of the AdsStream class backed by a region of the byte array provided
        ///</summary>
        ///<param name="buffer">The byte array backing the stream</param>
        ///<param name="offset">Defines the origin of the stream in the provided byte array</param>
        ///<param name="length">Sets the amount of bytes this stream is able to hold</param>
        ///<exception cref="ArgumentNullException">The provided buffer is a null reference</exception>
        public AdsStream(byte[] buffer, int offset, int length) : base(buffer, offset, length, true, true)
        {
            // Only this constructor sets origin. The others start at index 0 of their buffer, so
            // origin stays 0 for them. The buffer is publicly visible, so GetBuffer returns the
            // whole array, and Origin is needed to find the stream's first byte in it.
            this.origin = offset;
        }

        ///<summary>
        ///Initializes a new instance of the AdsStream class backed by the whole byte array provided
        ///</summary>
        ///<exception cref="NullReferenceException">The provided buffer is a null reference</exception>
        public AdsStream(byte[] buffer) : base(buffer, 0, buffer.Length, true, true)
        {

        }
        #endregion Constructors

        ///<summary>
        ///Get the stream origin in the buffer provided
        ///</summary>
        internal int Origin
        {
            get
            {
                // Origin is fixed at construction. Stream positions count from it, not from the
                // start of the buffer.
                return origin;
            }
        }
    } /* class AdsStream */
}  /* TwinCAT.Ads.SL */
