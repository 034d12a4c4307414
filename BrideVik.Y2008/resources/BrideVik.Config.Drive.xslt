<?xml version="1.0" encoding="utf-8"?>
<!-- The drive page: the state, and the form fields that HttpPostHandler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/*">
    <html>
      <head><title>Drive</title></head>
      <body>
        <h1>Drive</h1>
        <table>
          <xsl:for-each select="//*[not(*)]">
            <tr><td><xsl:value-of select="local-name(..)" /></td><td><xsl:value-of select="local-name()" /></td><td><xsl:value-of select="." /></td></tr>
          </xsl:for-each>
        </table>
        <form method="post">
          <input type="submit" name="EnableDrive" value="Enable" />
          <input type="submit" name="DisableDrive" value="Disable" />
          <input type="submit" name="AllStop" value="All stop" />
        </form>
        <form method="post">
          Power <input type="text" name="Power" value="0" />
          Distance <input type="text" name="Distance" value="0" />
          <input type="submit" name="DrivePower" value="Drive power" />
          <input type="submit" name="DriveDistance" value="Drive distance" />
        </form>
        <form method="post">
          Left <input type="text" name="LeftPower" value="0" />
          Right <input type="text" name="RightPower" value="0" />
          <input type="submit" name="CustomPower" value="Set power" />
        </form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
