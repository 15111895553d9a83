/*
 * Converts one raw image record from the search response into a typed image by mapping its type
 * and size strings onto enums and parsing its url into a Uri. TmdbImageSet then groups these
 * images by Id, and its size slots follow the ImageSize values.
 */
using System;

namespace GerbilLib
{
	public class TmdbImage
	{
		#region Enumerators

		public enum ImageSize
		{
			Original,
			Mid,
			w342,
			Cover,
			w154,
			Thumb,
			Poster,
			w1280,
			Unknown
		}

		public enum ImageType
		{
			Poster,
			Backdrop,
			Unknown
		}

		#endregion Enumerators

		#region Public properties

		public ImageType Type { get; set; }

		public ImageSize Size { get; set; }

		public Uri Url { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }

		public string Id { get; set; }

		#endregion Public properties

      /// <summary>
      ///   Initializes a new instance of the <see cref="TmdbImage" /> class.
      /// </summary>
      /// <param name="image"> The image. </param>
		public TmdbImage(OpenSearchDescriptionMovieImage image)
		{
			Height = image.height;
			Width = image.width;
			// The Uri constructor throws if the url is null or not an absolute URI, so one bad
			// record makes the whole construction fail.
			Url = new Uri(image.url);
			Id = image.id;
			Type = GetImageType(image.type);
			Size = GetSize(image.size);
		}

		/// <summary>
		/// Matching is exact and case-sensitive, so "Poster" or a null type gives Unknown.
		/// </summary>
		private ImageType GetImageType(string type)
		{
			switch (type)
			{
				case "poster":
					return ImageType.Poster;
				case "backdrop":
					return ImageType.Backdrop;
				default:
					return ImageType.Unknown;
			}
		}

		/// <summary>
		/// Strings are matched exactly, so "Original" or "W342" give Unknown. TmdbImageSet.Add
		/// keeps such an image in Images but assigns it to no slot.
		/// </summary>
		private ImageSize GetSize(string size)
		{
			switch (size)
			{
				case "original":
					return ImageSize.Original;
				case "mid":
					return ImageSize.Mid;
				case "w342":
					return ImageSize.w342;
				case "cover":
					return ImageSize.Cover;
				case "w154":
					return ImageSize.w154;
				case "thumb":
					return ImageSize.Thumb;
				case "poster":
					return ImageSize.Poster;
				case "w1280":
					return ImageSize.w1280;
				default:
					return ImageSize.Unknown;
			}
		}

		#region Overrides

		public override string ToString()
		{
			// For example, Width 342 and Height 513 give "342x513".
			return String.Format("{0}x{1}", Width, Height);
		}

		#endregion Overrides
	}
}
