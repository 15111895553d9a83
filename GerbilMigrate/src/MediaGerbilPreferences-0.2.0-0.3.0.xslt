<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="@*|node()">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()" />
    </xsl:copy>
  </xsl:template>
  <xsl:template match="/Preferences/TitleMatchingOptions">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()" />
      <UseYearInParentOnly>false</UseYearInParentOnly>
    </xsl:copy>
  </xsl:template>
  <xsl:template match="/Preferences">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()" />
      <IgnoredDirectories />
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
