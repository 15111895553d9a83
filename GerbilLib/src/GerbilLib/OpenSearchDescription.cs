namespace GerbilLib
{
    /// <summary>
    /// One movie of a TMDb search result, as TmdbItem reads it.
    /// </summary>
    public class OpenSearchDescriptionMovie
    {
        public int popularity;
        public bool translated;
        public bool adult;
        public string language;
        public string original_name;
        public string name;
        public string alternative_name;
        public string type;
        public int id;
        public string imdb_id;
        public string url;
        public string overview;
        public int votes;
        public float rating;
        public string certification;
        public string released;
        public string runtime;
        public OpenSearchDescriptionMovieCategory[] categories;
        public OpenSearchDescriptionMovieImage[] images;
        public int version;
        public string last_modified_at;
    }

    /// <summary>
    /// One size of one image of a TMDb movie.
    /// </summary>
    public class OpenSearchDescriptionMovieImage
    {
        public string type;
        public string url;
        public string size;
        public int width;
        public int height;
        public string id;
    }

    /// <summary>
    /// A category of a TMDb movie, e.g. of type "genre".
    /// </summary>
    public class OpenSearchDescriptionMovieCategory
    {
        public string type;
        public string name;
    }
}
